<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Topic" %>
<html><head><title>主题管理</title></head><body>
<form runat="server">
<table align="center" border="1" cellspacing="0" cellpadding="3">
<tr><td colspan="6"><b>主题管理</b> <a href="Admin_TopicSearch.aspx">主题搜索</a> <a href="Admin_TopicRecycle.aspx">回收站</a></td></tr>
<tr><td>选择</td><td>标题</td><td>版面</td><td>作者</td><td>发表时间</td><td>审核</td></tr>
<asp:Repeater id="Topic_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="TopicID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td><td><a href="Admin_TopicView.aspx?TopicID=<%# DataBinder.Eval(Container.DataItem,"ID") %>"><%# DataBinder.Eval(Container.DataItem,"Topic_Title") %></a></td><td><a href="../Board.aspx?BoardID=<%# DataBinder.Eval(Container.DataItem,"Topic_BoardID") %>" target="_blank"><%# DataBinder.Eval(Container.DataItem,"Topic_BoardID") %></a></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_AddUser") %></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_AddTime") %></td><td><%# DataBinder.Eval(Container.DataItem,"Topic_IsConfirm") %></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td colspan="6"><asp:Literal id="PageLead" runat="server" /></td></tr>
<tr><td colspan="6"><input type="submit" id="Submit1" value="删除到回收站" runat="server"> <asp:Button id="Button1" Text="通过审核" runat="server" /> <asp:Button id="Button2" Text="取消审核" runat="server" /></td></tr>
</table>
</form>
</body></html>
