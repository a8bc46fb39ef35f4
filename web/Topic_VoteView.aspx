<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Topic_VoteView" %>
<html><head><title>投票详情</title></head><body>
<table width=100% cellspacing=1 cellpadding=3>
<tr><td width=30% align=center>用户</td><td width=70% align=center>投票项目</td></tr>
<asp:Literal id="Vote_List" runat="server" />
</table>
</body></html>
