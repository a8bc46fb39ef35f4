<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_TopicMove" %>
<html><head><title>批量移动主题</title></head><body>
<form runat="server">
<table align="center">
<tr><td colspan="2"><b>批量移动主题</b></td></tr>
<tr><td>从版面</td><td><select name="FromBoard"><option value="-1">请选择</option><%= BoardList %></select></td></tr>
<tr><td>移动到</td><td><select name="ToBoard"><option value="-1">请选择</option><%= BoardList %></select></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="移动所有主题" runat="server"></td></tr>
</table>
</form>
</body></html>
