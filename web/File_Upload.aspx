<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.File_Upload" %>
<html><body style="margin:0">
<form runat="server" enctype="multipart/form-data">
<input type="file" id="UploadFile" runat="server" /> <input type="submit" id="Upload" value="上传" runat="server" />
大小上限 <asp:Label id="FileSize" runat="server" />KB 每日可上传 <asp:Label id="FileNum" runat="server" />个
</form>
</body></html>
