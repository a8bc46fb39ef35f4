<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Group" %>
<html><head><title>用户组管理</title>
<script>function check(){return confirm('确定要删除吗？');}</script>
</head><body>
<b>用户组管理</b> <a href="Admin_GroupAdd.aspx">添加特殊用户组</a> <a href="Admin_RegGroupAdd.aspx">添加注册用户组</a><br><br>
<asp:Literal id="Literal1" runat="server" />
</body></html>
