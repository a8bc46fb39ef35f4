<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Reset" %>
<html><head><title>数据维护</title></head><body>
<form id="Form1" runat="server">
<table align="center">
<tr><td colspan="2"><b>数据维护</b></td></tr>
<tr><td>重新统计用户总数、男女人数和最新注册用户</td><td><input type="submit" id="Submit1" value="统计用户" runat="server"></td></tr>
<tr><td>重新统计各版面和论坛的主题数、回复数</td><td><input type="submit" id="Submit2" value="统计主题" runat="server"></td></tr>
<tr><td>删除不属于任何版面的主题和不属于任何主题的回复</td><td><input type="submit" id="Submit4" value="清理垃圾数据" runat="server"></td></tr>
<tr><td>重新读取论坛缓存</td><td><input type="submit" id="Submit3" value="刷新缓存" runat="server"></td></tr>
</table>
</form>
</body></html>
