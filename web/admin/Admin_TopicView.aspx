<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_TopicView" %>
<%@ Register TagPrefix="DX" Namespace="Pellenex.Components" Assembly="Pellenex.Admin" %>
<html><head><title>主题编辑</title></head><body>
<form runat="server">
<table align="center">
<tr><td colspan="2"><b>主题编辑</b> <a href="Admin_Topic.aspx">主题管理</a> <a href="Admin_TopicRecycle.aspx">回收站</a></td></tr>
<tr><td>编号</td><td><asp:Literal id="TID" runat="server" /></td></tr>
<tr><td>标题</td><td><asp:TextBox id="Topic_Title" Columns="60" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator26" runat="server" ControlToValidate="Topic_Title" ErrorMessage="请输入标题" /></td></tr>
<tr><td>作者</td><td><asp:Literal id="Topic_AddUser" runat="server" /></td></tr>
<tr><td>发表时间</td><td><asp:Literal id="Topic_AddTime" runat="server" /></td></tr>
<tr><td>IP</td><td><asp:Literal id="Topic_IP" runat="server" /></td></tr>
<tr><td>点击数</td><td><asp:TextBox id="Topic_Click" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Topic_Click" ErrorMessage="请输入点击数" /></td></tr>
<tr><td>锁定</td><td><asp:DropDownList id="Topic_IsLock" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>屏蔽</td><td><asp:DropDownList id="Topic_IsHide" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>内容</td><td><DX:DXTB id="Topic_Content" Rows="15" Columns="80" runat="server" /></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="修改" runat="server"></td></tr>
</table>
</form>
</body></html>
