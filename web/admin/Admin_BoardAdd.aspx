<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_BoardAdd" %>
<html><head><title>添加版面</title>
<script>
function move(from, to) {
  var a = document.getElementById(from), b = document.getElementById(to);
  for (var i = a.options.length - 1; i >= 0; i--)
    if (a.options[i].selected) b.appendChild(a.options[i]);
}
function init() {
  var ids = ',' + document.getElementById('GroupIDs').innerHTML + ',';
  var a = document.getElementById('D1');
  for (var i = a.options.length - 1; i >= 0; i--)
    if (ids.indexOf(',' + a.options[i].value + ',') >= 0) document.getElementById('D2').appendChild(a.options[i]);
}
function selectAll() {
  var b = document.getElementById('D2');
  for (var i = 0; i < b.options.length; i++) b.options[i].selected = true;
}
</script>
</head><body onload="init()">
<form runat="server" onsubmit="selectAll()">
<b>添加/修改版面</b> <a href="Admin_Board.aspx">版面列表</a>
<span style="display:none"><asp:Literal id="BoardID" runat="server" /><asp:Literal id="BigBoardID" runat="server" /><asp:Literal id="Temp_Master" runat="server" /><span id="GroupIDs"><asp:Literal id="Temp_GroupID" runat="server" /></span></span>
<table>
<tr><td>所属论坛</td><td><asp:DropDownList id="BigBoard_List" runat="server" /></td></tr>
<tr><td>版面名称</td><td><asp:TextBox id="Board_Title" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator" runat="server" ControlToValidate="Board_Title" ErrorMessage="请输入版面名称" /></td></tr>
<tr><td>名称颜色</td><td><asp:TextBox id="Board_TitleColor" runat="server" /></td></tr>
<tr><td>版面说明</td><td><asp:TextBox id="Board_Content" TextMode="MultiLine" Rows="3" Columns="50" runat="server" /></td></tr>
<tr><td>版面规则</td><td><asp:TextBox id="Board_Rule" TextMode="MultiLine" Rows="3" Columns="50" runat="server" /></td></tr>
<tr><td>版面图标</td><td><asp:TextBox id="Board_Face" runat="server" /></td></tr>
<tr><td>版主(一行一个)</td><td><asp:TextBox id="Board_Master" TextMode="MultiLine" Rows="3" runat="server" /></td></tr>
<tr><td>子版面排列</td><td><asp:DropDownList id="Board_ChildOrderType" runat="server"><asp:ListItem Value="0">列表排列</asp:ListItem><asp:ListItem Value="1">横向排列</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>每行子版面数</td><td><asp:TextBox id="Board_ChildLineNum" Text="3" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Board_ChildLineNum" ErrorMessage="*" /></td></tr>
<tr><td>每页主题数</td><td><asp:TextBox id="Board_TopicPerPage" Text="20" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator3" runat="server" ControlToValidate="Board_TopicPerPage" ErrorMessage="*" /><asp:RegularExpressionValidator id="RegularExpressionValidator1" runat="server" ControlToValidate="Board_TopicPerPage" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>每页回复数</td><td><asp:TextBox id="Board_ReplyPerPage" Text="10" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator4" runat="server" ControlToValidate="Board_ReplyPerPage" ErrorMessage="*" /><asp:RegularExpressionValidator id="RegularExpressionValidator2" runat="server" ControlToValidate="Board_ReplyPerPage" ValidationExpression="\d+" ErrorMessage="请输入数字" /></td></tr>
<tr><td>锁定</td><td><asp:DropDownList id="Board_IsLock" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>发贴需要审核</td><td><asp:DropDownList id="Board_NeedConfirm" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>允许发贴</td><td><asp:DropDownList id="Board_AllowTopic" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>添加时间</td><td><asp:Label id="Board_AddTime" runat="server" /></td></tr>
</table>
<asp:Panel id="PermisionPanel" runat="server">
可访问的用户组
<table><tr>
<td>所有用户组<br><select id="D1" multiple size="10" runat="server" /></td>
<td><input type="button" value="添加 &gt;&gt;" onclick="move('D1','D2')"><br><input type="button" value="&lt;&lt; 删除" onclick="move('D2','D1')"></td>
<td>可访问的用户组<br><select id="D2" name="D2" multiple size="10"></select></td>
</tr></table>
</asp:Panel>
<input type="submit" id="Submit1" value="提交" runat="server">
</form>
</body></html>
