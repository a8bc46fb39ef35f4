<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_SkinAdd" %>
<html><head><title>添加/修改风格</title></head><body>
<form runat="server">
<p><b>添加/修改风格</b> <asp:Literal id="SkinID" runat="server" /> <a href="Admin_Skin.aspx">风格管理</a></p>
<table>
<tr><td>所属模板</td><td><asp:DropDownList id="Model_List" runat="server" /></td></tr>
<tr><td>风格名称</td><td><asp:TextBox id="Skin_Name" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator" runat="server" ControlToValidate="Skin_Name" ErrorMessage="请输入风格名称" /></td></tr>
<tr><td>文件夹</td><td><asp:TextBox id="Skin_Path" runat="server" /> (如 skin/default)<asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Skin_Path" ErrorMessage="请输入文件夹" /></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="提交" runat="server" /></td></tr>
</table>
</form>
</body></html>
