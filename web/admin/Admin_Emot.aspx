<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Emot" %>
<html><head><title>表情管理</title></head><body>
<form runat="server">
<p><b>表情管理</b> <a href="Admin_EmotAdd.aspx">添加表情</a></p>
<table border="1" cellspacing="0" cellpadding="4">
<tr><td>选择</td><td>表情</td><td>地址</td><td>操作</td></tr>
<asp:Repeater id="Emot_List" runat="server"><ItemTemplate>
<tr><td><input type="checkbox" name="DelID" value="<%# DataBinder.Eval(Container.DataItem,"ID") %>"></td>
<td><img src="../<%# DataBinder.Eval(Container.DataItem,"Emot_URL") %>"></td><td><%# DataBinder.Eval(Container.DataItem,"Emot_URL") %></td>
<td><a href="Admin_EmotAdd.aspx?ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>">修改</a>
<a href="Admin_Emot.aspx?Action=MoveUp&ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>&Order=<%# DataBinder.Eval(Container.DataItem,"Emot_Order") %>">上移</a>
<a href="Admin_Emot.aspx?Action=MoveDown&ID=<%# DataBinder.Eval(Container.DataItem,"ID") %>&Order=<%# DataBinder.Eval(Container.DataItem,"Emot_Order") %>">下移</a></td></tr>
</ItemTemplate></asp:Repeater>
</table>
<asp:Literal id="Page_Lead" runat="server" />
<input type="submit" id="Submit1" value="删除" runat="server" />
</form>
</body></html>
