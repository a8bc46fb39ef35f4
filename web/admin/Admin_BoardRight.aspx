<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_BoardRight" %>
<html><head><title>本版户组权限</title></head><body>
<form runat="server">
<b>本版户组权限：<asp:Label id="BoardName" runat="server" /></b> <a href="Admin_Board.aspx">版面列表</a>
<span style="display:none"><asp:Literal id="BoardID" runat="server" /></span><br><br>
<asp:Literal id="Literal1" runat="server" />
添加用户组：<asp:DropDownList id="Group_List" runat="server" /> <asp:Button id="Button1" Text="添加" runat="server" />
</form>
</body></html>
