<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_MsgView" %>
<html><head><title>查看短消息</title></head><body>
<form id="Form1" runat="server">
<table align="center">
<tr><td><b><asp:Label id="Msg_Title" runat="server" /></b></td></tr>
<tr><td><asp:Literal id="Msg_Content" runat="server" /></td></tr>
<tr><td><a href="javascript:window.close()">关闭</a></td></tr>
</table>
</form>
</body></html>
