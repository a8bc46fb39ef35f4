<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_FaceSearch" %>
<html><head><title>上传头像管理</title></head><body>
<form method="post" action="Admin_Face.aspx">
<p><b>上传头像搜索</b></p>
<p>文件名 <input type="text" name="FileName" size="40"> (可用 % 匹配任意字符，留空列出全部) <input type="submit" value="搜索"></p>
</form>
</body></html>
