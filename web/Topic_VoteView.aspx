<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Topic_VoteView" %>
<html><head><title>投票详情</title></head><body>
<asp:Literal id="Vote_List" runat="server" />
</body></html>
