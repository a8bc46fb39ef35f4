<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_TopicRecycle" %>
<html><head><title>回收站</title></head><body>
<form runat="server">
<table align="center" border="1" cellspacing="0" cellpadding="3">
<tr><td colspan="6"><b>回收站</b> <a href="Admin_TopicSearch.aspx">主题搜索</a> <a href="Admin_Topic.aspx">主题管理</a></td></tr>
<tr><td>选择</td><td>标题</td><td>版面</td><td>作者</td><td>发表时间</td><td>审核</td></tr>
<asp:Repeater id="Topic_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="TopicID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td><td><a href="Admin_TopicView.aspx?TopicID=<%# DataBinder.Eval(Container.DataItem,"ID") %>"><%# DataBinder.Eval(Container.DataItem,"Topic_Title") %></a></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_BoardID") %></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_AddUser") %></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_AddTime") %></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_IsConfirm") %></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td colspan="6"><asp:Literal id="PageLead" runat="server" /></td></tr>
<tr><td colspan="6"><asp:Button id="Button1" Text="还原" runat="server" /> <input type="submit" id="Submit1" value="彻底删除" runat="server" onclick="return confirm('将同时删除其回复和附件，确定吗？')"> <asp:Button id="Button2" Text="清空回收站" runat="server" OnClientClick="return confirm('确定清空回收站吗？')" /></td></tr>
</table>
</form>
</body></html>
