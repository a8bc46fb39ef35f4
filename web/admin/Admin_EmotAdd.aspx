<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_EmotAdd" %>
<html><head><title>添加/修改表情</title></head><body>
<form runat="server">
<p><b>添加/修改表情</b> <asp:Literal id="EmotID" runat="server" /> <a href="Admin_Emot.aspx">表情管理</a></p>
<p>表情地址 <asp:TextBox id="Emot_URL" Columns="50" runat="server" /> (如 images/emot/1.gif) <input type="submit" id="Submit1" value="提交" runat="server" /></p>
<asp:Panel id="Folder_Add" runat="server">
<p>从文件夹添加 <asp:TextBox id="Emot_Folder" Columns="50" runat="server" /> (如 images/emot/，添加该文件夹里的全部图片) <input type="submit" id="Submit2" value="添加" runat="server" /></p>
</asp:Panel>
</form>
</body></html>
