<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Model" %>
<html><head><title>模板管理</title></head><body>
<p><b>模板管理</b> <a href="Admin_ModelAdd.aspx">添加模板</a> <a href="Admin_ModelSelect.aspx">模板/风格设置</a> <a href="Admin_ModelTransfer.aspx">模板导入/导出</a> <a href="Admin_Skin.aspx">风格管理</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><td>编号</td><td>模板名称</td><td>操作</td></tr>
<asp:Repeater id="Model_List" runat="server"><ItemTemplate>
<tr><td><%# DataBinder.Eval(Container.DataItem,"ID") %></td><td><%# DataBinder.Eval(Container.DataItem,"Model_Name") %></td>
<td><a href="Admin_ModelAdd.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>">修改</a> <a href="Admin_Model.aspx?Action=Del&ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>" onclick="return confirm('删除模板及其风格?')">删除</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
</body></html>
