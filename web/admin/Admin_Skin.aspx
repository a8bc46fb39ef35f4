<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Skin" %>
<html><head><title>风格管理</title>
<script>function check(){return confirm('确定删除?')}</script></head><body>
<p><b>风格管理</b> <a href="Admin_SkinAdd.aspx">添加风格</a> <a href="Admin_ModelSelect.aspx">模板/风格设置</a> <a href="Admin_Model.aspx">模板管理</a></p>
<table cellspacing="1" cellpadding="4" width="100%">
<asp:Literal id="Skin_List" runat="server" />
</table>
</body></html>
