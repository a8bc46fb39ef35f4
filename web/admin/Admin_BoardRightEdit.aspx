<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_BoardRightEdit" %>
<html><head><title>修改本版户组权限</title></head><body>
<form runat="server">
<b>修改本版户组权限：<asp:Label id="BoardName" runat="server" /> - <asp:Label id="GroupName" runat="server" /></b>
<span style="display:none"><asp:Literal id="PermisionID" runat="server" /><asp:Literal id="GroupID" runat="server" /></span>
<table>
<tr><td>权限方式</td><td><input type="radio" name="Ptype" value="1"<%= Type == "1" ? " checked" : "" %>>采用用户组权限 <input type="radio" name="Ptype" value="2"<%= Type == "2" ? " checked" : "" %>>采用自定义权限</td></tr>
<tr><td>权限</td><td>
<% string[] Powers = { "查看贴子列表", "查看贴子内容", "查看屏蔽贴子", "查看用户资料", "查看在线列表", "查看在线用户IP", "发表普通贴", "发表投票贴", "发表金币购买贴", "发表回复可见贴", "发表颜色标题贴", "发表权限贴", "回复贴子", "回复锁定主题", "编辑自己的主题", "编辑自己的回复", "删除自己的主题", "删除自己的回复", "总固顶主题", "固顶主题", "解除固顶", "加精贴子", "解除精华", "移动主题", "锁定主题", "解锁主题", "屏蔽主题", "解除屏蔽", "编辑主题", "删除主题", "操作主题金币", "操作主题积分", "操作回复金币", "操作回复积分", "查看金币购买贴", "查看回复可见贴", "查看权限贴", "在锁定版面发贴", "在锁定版面回复", "下载附件" };
   for (int i = 1; i <= Powers.Length; i++) { %><input type="checkbox" name="Rights" value="<%= i %>"<%= Right.IndexOf("|" + i + "|") >= 0 ? " checked" : "" %>><%= Powers[i - 1] %><%= i % 6 == 0 ? "<br>" : " " %><% } %>
<br><input type="checkbox" name="Rights" value="100"<%= Right.IndexOf("|100|") >= 0 ? " checked" : "" %>>后台管理
</td></tr>
<tr><td>每天上传附件数</td><td><input type="text" id="Upload_Num" runat="server"></td></tr>
<tr><td>附件大小(KB)</td><td><input type="text" id="Upload_Size" runat="server"></td></tr>
<tr><td>编辑主题期限(天)</td><td><input type="text" id="Edit_Day1" runat="server"></td></tr>
<tr><td>编辑回复期限(天)</td><td><input type="text" id="Edit_Day2" runat="server"></td></tr>
<tr><td>删除主题期限(天)</td><td><input type="text" id="Del_Day1" runat="server"></td></tr>
<tr><td>删除回复期限(天)</td><td><input type="text" id="Del_Day2" runat="server"></td></tr>
<tr><td></td><td><asp:Button id="Button1" Text="提交" runat="server" /></td></tr>
</table>
</form>
</body></html>
