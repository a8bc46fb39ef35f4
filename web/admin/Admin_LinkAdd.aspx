<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_LinkAdd" %>
<html><head><title>添加/修改友情链接</title></head><body>
<form runat="server">
<p><b>添加/修改友情链接</b> <asp:Literal id="LinkID" runat="server" /> <a href="Admin_Link.aspx">友情链接管理</a></p>
<table>
<tr><td>网站名称</td><td><asp:TextBox id="Link_Title" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator" runat="server" ControlToValidate="Link_Title" ErrorMessage="请输入网站名称" /></td></tr>
<tr><td>网址</td><td><asp:TextBox id="Link_Url" Columns="50" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Link_Url" ErrorMessage="请输入网址" /></td></tr>
<tr><td>Logo地址</td><td><asp:TextBox id="Link_Logo" Columns="50" runat="server" /> (可不填)</td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="提交" runat="server" /></td></tr>
</table>
</form>
</body></html>
