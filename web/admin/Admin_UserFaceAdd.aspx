<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_UserFaceAdd" %>
<html><head><title>添加头像</title></head><body>
<form runat="server">
<table align="center">
<tr><td colspan="2"><b>添加/修改头像</b> <a href="Admin_UserFace.aspx">头像管理</a> <asp:Literal id="UserFaceID" runat="server" /></td></tr>
<tr><td>头像地址</td><td><asp:TextBox id="UserFace_URL" runat="server" /> 如 images/face/1.gif</td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="提交" runat="server"></td></tr>
</table>
<asp:Panel id="Folder_Add" runat="server">
<table align="center">
<tr><td colspan="2"><b>按文件夹添加</b></td></tr>
<tr><td>文件夹</td><td><asp:TextBox id="Emot_Folder" runat="server" /> 如 images/face/</td></tr>
<tr><td></td><td><input type="submit" id="Submit2" value="添加文件夹中所有头像" runat="server"></td></tr>
</table>
</asp:Panel>
</form>
</body></html>
