<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Right" %>
<html><head><title>后台管理</title></head><body>
<b>欢迎进入后台管理</b><br><br>
<asp:Literal id="UpdateInfo" runat="server" />
</body></html>
