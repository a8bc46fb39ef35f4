<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_User" %>
<html><head><title>用户管理</title></head><body>
<form runat="server">
<table align="center" border="1" cellspacing="0" cellpadding="3">
<tr><td colspan="11"><b>用户管理</b> <a href="Admin_UserSearch.aspx">用户搜索</a></td></tr>
<tr><td>选择</td><td>用户名</td><td>性别</td><td>等级</td><td>金币</td><td>积分</td><td>锁定</td><td>审核</td><td>登录IP</td><td>登录时间</td><td>注册时间</td></tr>
<asp:Repeater id="User_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="UserID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td><td><a href="Admin_UserView.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>"><%# DataBinder.Eval(Container.DataItem,"User_Name") %></a></td><td><%# DataBinder.Eval(Container.DataItem,"User_Sex") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_Level") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_Coin") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_Point") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_Lock") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_Confirm") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_LogIP") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_LogTime") %></td><td><%# DataBinder.Eval(Container.DataItem,"User_RegTime") %></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td colspan="11"><asp:Literal id="PageLead" runat="server" /></td></tr>
<tr><td colspan="11">
<input type="submit" id="Submit1" value="升为管理员" runat="server">
<input type="submit" id="Submit2" value="升为超级版主" runat="server">
<input type="submit" id="Submit3" value="升为论坛贵宾" runat="server">
<input type="submit" id="Submit5" value="锁定" runat="server">
<input type="submit" id="Submit6" value="解除锁定" runat="server">
<input type="submit" id="Submit7" value="通过审核" runat="server">
<input type="submit" id="Submit8" value="取消审核" runat="server">
<input type="submit" id="Submit4" value="删除" runat="server" onclick="return confirm('删除用户将同时删除其贴子、回复和上传的文件，确定吗？')">
</td></tr>
</table>
</form>
</body></html>
