<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_ModelSelect" %>
<html><head><title>模板/风格设置</title></head><body>
<form runat="server">
<p><b>论坛使用的模板和风格</b> <a href="Admin_Model.aspx">模板管理</a> <a href="Admin_Skin.aspx">风格管理</a></p>
<table>
<tr><td>模板</td><td><asp:DropDownList id="Model_List" AutoPostBack="true" runat="server" /></td></tr>
<tr><td>风格</td><td><asp:DropDownList id="Skin_List" runat="server" /></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="提交" runat="server" /></td></tr>
</table>
</form>
</body></html>
