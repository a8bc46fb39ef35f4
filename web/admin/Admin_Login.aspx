<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Login" %>
<html><head><title>后台登录</title></head><body>
<form runat="server">
<table align="center">
<tr><td colspan="2"><b>后台管理登录</b> <asp:Label id="Msg" runat="server" /></td></tr>
<tr><td>用户名</td><td><asp:TextBox id="User_Name" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator" runat="server" ControlToValidate="User_Name" ErrorMessage="请输入用户名" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="User_Pass" TextMode="Password" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="User_Pass" ErrorMessage="请输入密码" /></td></tr>
<tr><td>验证码</td><td><asp:TextBox id="User_Code" runat="server" /> <img src="../Show_Code.aspx"><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="User_Code" ErrorMessage="请输入验证码" /></td></tr>
<tr><td></td><td><asp:Button id="login" Text="登录" runat="server" /></td></tr>
</table>
</form>
</body></html>
