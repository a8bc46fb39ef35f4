<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_ModelTransfer" %>
<html><head><title>模板导入/导出</title></head><body>
<form runat="server">
<p><b>模板导入/导出</b> <a href="Admin_Model.aspx">模板管理</a></p>
<p>文件夹路径相对于本后台目录，如 ../model/default/</p>
<table>
<tr><td>导入模板：从文件夹</td><td><asp:TextBox id="Path_In" runat="server" /> <input type="submit" id="Submit1" value="导入" runat="server" /></td></tr>
<tr><td>导出模板</td><td><asp:DropDownList id="Model" runat="server" /> 到文件夹 <asp:TextBox id="Path_Out" runat="server" /> <input type="submit" id="Submit2" value="导出" runat="server" /></td></tr>
</table>
</form>
</body></html>
