<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Board" %>
<html><head><title>版面管理</title>
<script>function check(){return confirm('确定要删除吗？');}</script>
</head><body>
<b>版面管理</b> <a href="Admin_BoardAdd.aspx">添加版面</a>
<table width="100%">
<asp:Literal id="Board_List" runat="server" />
</table>
</body></html>
