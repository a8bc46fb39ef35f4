<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_TopicSearch" %>
<html><head><title>主题搜索</title></head><body>
<form method="post" action="Admin_Topic.aspx">
<table align="center">
<tr><td colspan="2"><b>主题搜索</b></td></tr>
<tr><td>标题</td><td><input type="text" name="Topic_Title"></td></tr>
<tr><td>作者</td><td><input type="text" name="Topic_AddUser"></td></tr>
<tr><td>版面</td><td><asp:Literal id="Topic_BoardID" runat="server" /></td></tr>
<tr><td>审核</td><td><select name="Topic_IsConfirm"><option value="-1">所有</option><option value="1">已审核</option><option value="0">未审核</option></select></td></tr>
<tr><td></td><td><input type="submit" value="搜索主题"> <input type="submit" value="搜索回收站" formaction="Admin_TopicRecycle.aspx"></td></tr>
</table>
</form>
</body></html>
