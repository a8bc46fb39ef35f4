<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_UserView" %>
<html><head><title>用户资料</title></head><body>
<form runat="server">
<table align="center">
<tr><td colspan="2"><b>用户资料</b> <a href="Admin_UserSearch.aspx">用户搜索</a></td></tr>
<tr><td>用户名</td><td><asp:Label id="User_Name" runat="server" /> 编号 <asp:Literal id="UserID" runat="server" /></td></tr>
<tr><td>用户组</td><td><asp:DropDownList id="User_Level" runat="server" /></td></tr>
<tr><td>性别</td><td><asp:DropDownList id="User_Sex" runat="server"><asp:ListItem Value="男">男</asp:ListItem><asp:ListItem Value="女">女</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>头衔</td><td><asp:TextBox id="User_Ts" runat="server" /></td></tr>
<tr><td>密码</td><td><asp:TextBox id="User_Pass" runat="server" /> 不修改请留空</td></tr>
<tr><td>密码问题</td><td><asp:TextBox id="User_Question" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="User_Question" ErrorMessage="请输入密码问题" /></td></tr>
<tr><td>问题答案</td><td><asp:TextBox id="User_Answer" runat="server" /> 不修改请留空</td></tr>
<tr><td>头像</td><td><asp:TextBox id="User_Pic" runat="server" /></td></tr>
<tr><td>头像宽度</td><td><asp:TextBox id="User_PicWidth" runat="server" /></td></tr>
<tr><td>头像高度</td><td><asp:TextBox id="User_PicHeight" runat="server" /></td></tr>
<tr><td>主页</td><td><asp:TextBox id="User_Web" runat="server" /></td></tr>
<tr><td>QQ</td><td><asp:TextBox id="User_QQ" runat="server" /></td></tr>
<tr><td>邮箱</td><td><asp:TextBox id="User_Mail" runat="server" /></td></tr>
<tr><td>金币</td><td><asp:TextBox id="User_Coin" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:TextBox id="User_Point" runat="server" /></td></tr>
<tr><td>主题数</td><td><asp:TextBox id="User_Topic" runat="server" /></td></tr>
<tr><td>回复数</td><td><asp:TextBox id="User_Reply" runat="server" /></td></tr>
<tr><td>被删主题</td><td><asp:TextBox id="User_TopicDel" runat="server" /></td></tr>
<tr><td>被删回复</td><td><asp:TextBox id="User_ReplyDel" runat="server" /></td></tr>
<tr><td>登录IP</td><td><asp:TextBox id="User_LogIP" runat="server" /></td></tr>
<tr><td>登录时间</td><td><asp:TextBox id="User_LogTime" runat="server" /></td></tr>
<tr><td>注册时间</td><td><asp:TextBox id="User_RegTime" runat="server" /></td></tr>
<tr><td>签名</td><td><asp:TextBox id="User_Sign" TextMode="MultiLine" Rows="4" Columns="40" runat="server" /></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="修改" runat="server"></td></tr>
</table>
</form>
</body></html>
