<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Index" %>
<html><head><title>后台管理</title></head><body>
<table width="100%" height="100%"><tr>
<td width="160" valign="top" nowrap>
<b>后台管理</b><br>
<a href="../Index.aspx" target="_top">论坛首页</a> | <a href="Admin_Logout.aspx" target="_top">退出</a><br><br>
<b>常规设置</b><br>
<a href="Admin_Right.aspx" target="main">后台首页</a><br>
<a href="Admin_Config.aspx" target="main">论坛基本设置</a><br>
<a href="Admin_Reset.aspx" target="main">论坛维护</a><br><br>
<b>版面管理</b><br>
<a href="Admin_Board.aspx" target="main">版面列表</a><br>
<a href="Admin_BoardAdd.aspx" target="main">添加版面</a><br><br>
<b>用户组管理</b><br>
<a href="Admin_Group.aspx" target="main">用户组列表</a><br>
<a href="Admin_GroupAdd.aspx" target="main">添加特殊用户组</a><br>
<a href="Admin_RegGroupAdd.aspx" target="main">添加注册用户组</a><br><br>
<b>用户管理</b><br>
<a href="Admin_UserSearch.aspx" target="main">用户搜索</a><br>
<a href="Admin_UserFace.aspx" target="main">头像列表</a><br>
<a href="Admin_UserFaceAdd.aspx" target="main">添加头像</a><br><br>
<b>贴子管理</b><br>
<a href="Admin_TopicSearch.aspx" target="main">贴子搜索</a><br>
<a href="Admin_TopicMove.aspx" target="main">批量移动</a><br>
<a href="Admin_TopicRecycle.aspx" target="main">回收站</a><br>
<a href="Admin_Msg.aspx" target="main">短消息管理</a><br><br>
<b>模板与皮肤</b><br>
<a href="Admin_Model.aspx" target="main">模板列表</a><br>
<a href="Admin_ModelAdd.aspx" target="main">添加模板</a><br>
<a href="Admin_ModelSelect.aspx" target="main">选择模板</a><br>
<a href="Admin_ModelTransfer.aspx" target="main">模板导入导出</a><br>
<a href="Admin_Skin.aspx" target="main">皮肤列表</a><br>
<a href="Admin_SkinAdd.aspx" target="main">添加皮肤</a><br>
<a href="Admin_Emot.aspx" target="main">表情列表</a><br>
<a href="Admin_EmotAdd.aspx" target="main">添加表情</a><br><br>
<b>上传文件</b><br>
<a href="Admin_FileSearch.aspx" target="main">附件搜索</a><br>
<a href="Admin_FaceSearch.aspx" target="main">上传头像搜索</a><br><br>
<b>其它</b><br>
<a href="Admin_Link.aspx" target="main">友情链接</a><br>
<a href="Admin_LinkAdd.aspx" target="main">添加链接</a><br>
<a href="Admin_Log.aspx" target="main">操作日志</a><br>
<a href="Admin_Logout.aspx" target="_top">退出后台</a>
</td>
<td valign="top"><iframe name="main" src="Admin_Right.aspx" width="100%" height="700" frameborder="0"></iframe></td>
</tr></table>
</body></html>
