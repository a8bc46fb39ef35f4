<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Log" %>
<html><head><title>操作日志</title></head><body>
<form runat="server">
<p><b>操作日志</b></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><td>选择</td><td>操作</td><td>操作人</td><td>被操作用户</td><td>原因</td><td>金币</td><td>积分</td><td>时间</td><td></td></tr>
<asp:Repeater id="Log_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="LogID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td>
<td><%# DataBinder.Eval(Container.DataItem,"Log_Type") %></td><td><%# DataBinder.Eval(Container.DataItem,"Log_User") %></td><td><%# DataBinder.Eval(Container.DataItem,"Log_DealUser") %></td>
<td><%# DataBinder.Eval(Container.DataItem,"Log_Reason") %></td><td><%# DataBinder.Eval(Container.DataItem,"Log_CoinNum") %></td><td><%# DataBinder.Eval(Container.DataItem,"Log_PointNum") %></td><td><%# DataBinder.Eval(Container.DataItem,"Log_AddTime") %></td>
<td><a href="Admin_LogView.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>">查看</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="PageLead" runat="server" />
<input type="submit" id="Log_Del" value="删除" runat="server" />
</form>
</body></html>
