<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_UserFace" %>
<html><head><title>头像管理</title></head><body>
<form runat="server">
<table align="center" border="1" cellspacing="0" cellpadding="3">
<tr><td colspan="4"><b>头像管理</b> <a href="Admin_UserFaceAdd.aspx">添加头像</a></td></tr>
<tr><td>选择</td><td>头像</td><td>地址</td><td>操作</td></tr>
<asp:Repeater id="UserFace_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="DelID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td><td><img src="../<%# DataBinder.Eval(Container.DataItem,"UserFace_URL") %>"></td><td><%# DataBinder.Eval(Container.DataItem,"UserFace_URL") %></td><td><a href="Admin_UserFaceAdd.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>">修改</a> <a href="Admin_UserFace.aspx?Action=MoveUp&ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>&Order=<%# DataBinder.Eval(Container.DataItem,"UserFace_Order") %>">上移</a> <a href="Admin_UserFace.aspx?Action=MoveDown&ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>&Order=<%# DataBinder.Eval(Container.DataItem,"UserFace_Order") %>">下移</a></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td colspan="4"><asp:Literal id="Page_Lead" runat="server" /></td></tr>
<tr><td colspan="4"><input type="submit" id="Submit1" value="删除" runat="server"></td></tr>
</table>
</form>
</body></html>
