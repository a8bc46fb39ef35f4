<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Msg" %>
<html><head><title>短消息管理</title></head><body>
<form runat="server">
<table align="center" border="1" cellspacing="0" cellpadding="3">
<tr><td colspan="6"><b>短消息管理</b></td></tr>
<tr><td>选择</td><td>标题</td><td>发件人</td><td>收件人</td><td>状态</td><td>发送时间</td></tr>
<asp:Repeater id="Msg_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="MsgID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td><td><a href="Admin_MsgView.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>" target="_blank"><%# DataBinder.Eval(Container.DataItem,"Msg_Title") %></a></td><td><%# DataBinder.Eval(Container.DataItem,"Msg_From") %></td><td><%# DataBinder.Eval(Container.DataItem,"Msg_To") %></td><td><%# DataBinder.Eval(Container.DataItem,"Msg_Read") %></td><td><%# DataBinder.Eval(Container.DataItem,"Msg_AddTime") %></td></tr>
</ItemTemplate></asp:Repeater>
<tr><td colspan="6"><asp:Literal id="PageLead" runat="server" /></td></tr>
<tr><td colspan="6"><input type="submit" id="Msg_Click" value="删除" runat="server"> <input type="submit" id="SysMsg_Del" value="删除所有系统消息" runat="server"></td></tr>
</table>
</form>
</body></html>
