<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_LogView" %>
<html><head><title>查看操作日志</title></head><body>
<form id="Form1" runat="server">
<p><b>查看操作日志</b> <a href="Admin_Log.aspx">操作日志</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><td>操作</td><td><asp:Label id="Log_Type" runat="server" /></td></tr>
<tr><td>标题</td><td><a href="../Topic.aspx?BoardID=<%= BoardID %>&TopicID=<%= TopicID %>" target="_blank"><asp:Label id="Log_Title" runat="server" /></a> (回复编号 <%= ReplyID %>)</td></tr>
<tr><td>内容</td><td><asp:Literal id="Log_Content" runat="server" /></td></tr>
<tr><td>金币</td><td><asp:Label id="Log_CoinNum" runat="server" /></td></tr>
<tr><td>积分</td><td><asp:Label id="Log_PointNum" runat="server" /></td></tr>
<tr><td>操作人</td><td><asp:Label id="Log_User" runat="server" /></td></tr>
<tr><td>被操作用户</td><td><asp:Label id="Log_DealUser" runat="server" /></td></tr>
<tr><td>原因</td><td><asp:Label id="Log_Reason" runat="server" /></td></tr>
<tr><td>时间</td><td><asp:Label id="Log_AddTime" runat="server" /></td></tr>
</table>
</form>
</body></html>
