<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.User_GetPass" %>
<html><head><title>取回密码</title></head><body>
<form runat="server">
<table>
<tr><td>用户名</td><td><asp:TextBox id="UserName" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="UserName" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码问题</td><td><asp:TextBox id="UserQuestion" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="UserQuestion" ErrorMessage="请输入密码问题" /></td></tr>
<tr><td>问题答案</td><td><asp:TextBox id="UserAnswer" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="UserAnswer" ErrorMessage="请输入问题答案" /></td></tr>
<tr><td>新密码</td><td><asp:TextBox id="UserPass" TextMode="Password" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="UserPass" ErrorMessage="请输入新密码" /></td></tr>
<tr><td></td><td><asp:Button id="Button1" Text="取回密码" runat="server" /></td></tr>
</table>
</form>
</body></html>
