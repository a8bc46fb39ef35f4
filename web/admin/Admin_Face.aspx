<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Face" %>
<html><head><title>上传头像管理</title></head><body>
<form runat="server">
<p><b>上传头像管理</b> <a href="Admin_FaceSearch.aspx">搜索</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><td>选择</td><td>文件名</td><td>大小(KB)</td><td>上传用户</td><td>上传时间</td></tr>
<asp:Repeater id="File_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="UploadID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td>
<td><a href="../<%# DataBinder.Eval(Container.DataItem,"Upload_FileName") %>" target="_blank"><%# DataBinder.Eval(Container.DataItem,"Upload_FileName") %></a></td>
<td><%# DataBinder.Eval(Container.DataItem,"Upload_FileSize") %></td><td><%# DataBinder.Eval(Container.DataItem,"Upload_User") %></td><td><%# DataBinder.Eval(Container.DataItem,"Upload_AddTime") %></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="PageLead" runat="server" />
<input type="submit" id="Submit1" value="删除" runat="server" />
</form>
</body></html>
