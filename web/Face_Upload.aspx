<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Face_Upload" %>
<html><body style="margin:0">
<form runat="server" enctype="multipart/form-data">
<input type="file" id="UploadFile" runat="server" /> <input type="submit" id="Upload" value="上传头像" runat="server" />
需要金币 <asp:Label id="UploadCoin" runat="server" /> 大小上限 <asp:Label id="UploadSize" runat="server" />KB
</form>
</body></html>
