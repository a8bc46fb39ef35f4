<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_UserSearch" %>
<html><head><title>用户搜索</title></head><body>
<form id="Search" method="post" action="Admin_User.aspx"></form>
<form runat="server">
<table align="center">
<tr><td colspan="2"><b>用户搜索</b></td></tr>
<tr><td>用户名</td><td><input type="text" name="User_Name" form="Search"></td></tr>
<tr><td>用户组</td><td><asp:DropDownList id="GroupID" form="Search" runat="server" /></td></tr>
<tr><td>性别</td><td><select name="UserSex" form="Search"><option value="">所有</option><option value="男">男</option><option value="女">女</option></select></td></tr>
<tr><td>锁定</td><td><select name="UserLock" form="Search"><option value="">所有</option><option value="1">锁定</option></select></td></tr>
<tr><td>审核</td><td><select name="UserConfirm" form="Search"><option value="">所有</option><option value="0">未审核</option></select></td></tr>
<tr><td>排序</td><td><select name="Order" form="Search"><option value="ID">注册时间</option><option value="User_LogTime">登录时间</option><option value="User_Point">积分</option><option value="User_Coin">金币</option></select></td></tr>
<tr><td></td><td><input type="submit" value="搜索" form="Search"></td></tr>
</table>
</form>
</body></html>
