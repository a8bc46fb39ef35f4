<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Link" %>
<html><head><title>友情链接管理</title></head><body>
<form runat="server">
<p><b>友情链接管理</b> <a href="Admin_LinkAdd.aspx">添加链接</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><td>选择</td><td>网站名称</td><td>网址</td><td>Logo</td><td>操作</td></tr>
<asp:Repeater id="Link_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="DelID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td>
<td><%# DataBinder.Eval(Container.DataItem,"Link_Title") %></td><td><%# DataBinder.Eval(Container.DataItem,"Link_Url") %></td><td><%# DataBinder.Eval(Container.DataItem,"Link_Logo") %></td>
<td><a href="Admin_LinkAdd.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>">修改</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="Page_Lead" runat="server" />
<input type="submit" id="Submit1" value="删除" runat="server" />
</form>
</body></html>
