<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_FileSearch" %>
<html><head><title>上传文件管理</title></head><body>
<form method="post" action="Admin_File.aspx">
<p><b>上传文件搜索</b></p>
<p>文件名 <input type="text" name="FileName" size="40"> (可用 % 匹配任意字符，留空列出全部) <input type="submit" value="搜索"></p>
</form>
</body></html>
