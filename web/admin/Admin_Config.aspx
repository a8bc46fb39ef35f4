<%@ Page Language="C#" AutoEventWireup="false" Inherits="Pellenex.Admin.Admin_Config" %>
<html><head><title>论坛基本设置</title></head><body>
<form id="Form1" runat="server">
<b>论坛基本设置</b>
<table>
<tr><td>论坛名称</td><td><asp:TextBox id="Bbs_Name" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator23" runat="server" ControlToValidate="Bbs_Name" ErrorMessage="*" /></td></tr>
<tr><td>论坛规则</td><td><asp:TextBox id="Bbs_Rule" TextMode="MultiLine" Rows="4" Columns="50" runat="server" /></td></tr>
<tr><td>禁止访问的IP(一行一个)</td><td><asp:TextBox id="Forbidden_IP" TextMode="MultiLine" Rows="4" Columns="50" runat="server" /></td></tr>
<tr><td>脏字过滤(一行一个，格式：脏字=替换字)</td><td><asp:TextBox id="Bad_Word" TextMode="MultiLine" Rows="4" Columns="50" runat="server" /></td></tr>
<tr><td>显示在线用户列表</td><td><asp:DropDownList id="Is_UserList" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>允许注册新用户</td><td><asp:DropDownList id="Is_UserReg" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>论坛开放</td><td><asp:DropDownList id="Is_Open" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>新注册用户需要审核</td><td><asp:DropDownList id="User_NeedConfirm" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>允许上传</td><td><asp:DropDownList id="Allow_Upload" runat="server"><asp:ListItem Value="1">是</asp:ListItem><asp:ListItem Value="0">否</asp:ListItem></asp:DropDownList></td></tr>
<tr><td>在线用户刷新时间(分钟)</td><td><asp:TextBox id="Refresh_Time" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator" runat="server" ControlToValidate="Refresh_Time" ErrorMessage="*" /></td></tr>
<tr><td>新注册用户发贴等待时间(分钟)</td><td><asp:TextBox id="Topic_Time" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator4" runat="server" ControlToValidate="Topic_Time" ErrorMessage="*" /></td></tr>
<tr><td>新注册用户回复等待时间(分钟)</td><td><asp:TextBox id="Reply_Time" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator5" runat="server" ControlToValidate="Reply_Time" ErrorMessage="*" /></td></tr>
<tr><td>两次发贴间隔(秒)</td><td><asp:TextBox id="Topic_PerTime" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator40" runat="server" ControlToValidate="Topic_PerTime" ErrorMessage="*" /></td></tr>
<tr><td>两次回复间隔(秒)</td><td><asp:TextBox id="Reply_PerTime" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator41" runat="server" ControlToValidate="Reply_PerTime" ErrorMessage="*" /></td></tr>
<tr><td>上传头像花费金币</td><td><asp:TextBox id="Face_UploadCoin" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator1" runat="server" ControlToValidate="Face_UploadCoin" ErrorMessage="*" /></td></tr>
<tr><td>上传头像大小(KB)</td><td><asp:TextBox id="Face_UploadSize" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator2" runat="server" ControlToValidate="Face_UploadSize" ErrorMessage="*" /></td></tr>
<tr><td>注册金币</td><td><asp:TextBox id="Reg_Coin" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator27" runat="server" ControlToValidate="Reg_Coin" ErrorMessage="*" /></td></tr>
<tr><td>注册积分</td><td><asp:TextBox id="Reg_Point" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator28" runat="server" ControlToValidate="Reg_Point" ErrorMessage="*" /></td></tr>
<tr><td>登录金币</td><td><asp:TextBox id="Login_Coin" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator11" runat="server" ControlToValidate="Login_Coin" ErrorMessage="*" /></td></tr>
<tr><td>登录积分</td><td><asp:TextBox id="Login_Point" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator12" runat="server" ControlToValidate="Login_Point" ErrorMessage="*" /></td></tr>
<tr><td>发贴金币</td><td><asp:TextBox id="Topic_Coin" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator13" runat="server" ControlToValidate="Topic_Coin" ErrorMessage="*" /></td></tr>
<tr><td>发贴积分</td><td><asp:TextBox id="Topic_Point" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator14" runat="server" ControlToValidate="Topic_Point" ErrorMessage="*" /></td></tr>
<tr><td>回复金币</td><td><asp:TextBox id="Reply_Coin" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator15" runat="server" ControlToValidate="Reply_Coin" ErrorMessage="*" /></td></tr>
<tr><td>回复积分</td><td><asp:TextBox id="Reply_Point" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator16" runat="server" ControlToValidate="Reply_Point" ErrorMessage="*" /></td></tr>
<tr><td>精华贴金币</td><td><asp:TextBox id="Topic_GoodCoin" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator17" runat="server" ControlToValidate="Topic_GoodCoin" ErrorMessage="*" /></td></tr>
<tr><td>精华贴积分</td><td><asp:TextBox id="Topic_GoodPoint" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator18" runat="server" ControlToValidate="Topic_GoodPoint" ErrorMessage="*" /></td></tr>
<tr><td>删除主题金币</td><td><asp:TextBox id="Topic_DelCoin" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator19" runat="server" ControlToValidate="Topic_DelCoin" ErrorMessage="*" /></td></tr>
<tr><td>删除主题积分</td><td><asp:TextBox id="Topic_DelPoint" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator20" runat="server" ControlToValidate="Topic_DelPoint" ErrorMessage="*" /></td></tr>
<tr><td>删除回复金币</td><td><asp:TextBox id="Reply_DelCoin" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator21" runat="server" ControlToValidate="Reply_DelCoin" ErrorMessage="*" /></td></tr>
<tr><td>删除回复积分</td><td><asp:TextBox id="Reply_DelPoint" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator22" runat="server" ControlToValidate="Reply_DelPoint" ErrorMessage="*" /></td></tr>
<tr><td>男性默认头像</td><td><asp:TextBox id="Boy_Pic" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator6" runat="server" ControlToValidate="Boy_Pic" ErrorMessage="*" /></td></tr>
<tr><td>女性默认头像</td><td><asp:TextBox id="Girl_Pic" runat="server" /></td></tr>
<tr><td>头像最大高度</td><td><asp:TextBox id="Max_PicHeight" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator25" runat="server" ControlToValidate="Max_PicHeight" ErrorMessage="*" /></td></tr>
<tr><td>头像最大宽度</td><td><asp:TextBox id="Max_PicWidth" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator26" runat="server" ControlToValidate="Max_PicWidth" ErrorMessage="*" /></td></tr>
<tr><td>头像默认宽度</td><td><asp:TextBox id="Pic_Width" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator7" runat="server" ControlToValidate="Pic_Width" ErrorMessage="*" /></td></tr>
<tr><td>头像默认高度</td><td><asp:TextBox id="Pic_Height" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator24" runat="server" ControlToValidate="Pic_Height" ErrorMessage="*" /></td></tr>
<tr><td>每行头像数</td><td><asp:TextBox id="Pic_PerLine" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator38" runat="server" ControlToValidate="Pic_PerLine" ErrorMessage="*" /></td></tr>
<tr><td>每行表情数</td><td><asp:TextBox id="Face_PerLine" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator39" runat="server" ControlToValidate="Face_PerLine" ErrorMessage="*" /></td></tr>
<tr><td>管理员图标</td><td><asp:TextBox id="Admin_Pic" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator29" runat="server" ControlToValidate="Admin_Pic" ErrorMessage="*" /></td></tr>
<tr><td>超级版主图标</td><td><asp:TextBox id="SuperMaster_Pic" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator30" runat="server" ControlToValidate="SuperMaster_Pic" ErrorMessage="*" /></td></tr>
<tr><td>版主图标</td><td><asp:TextBox id="Master_Pic" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator31" runat="server" ControlToValidate="Master_Pic" ErrorMessage="*" /></td></tr>
<tr><td>论坛贵宾图标</td><td><asp:TextBox id="Honour_Pic" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator32" runat="server" ControlToValidate="Honour_Pic" ErrorMessage="*" /></td></tr>
<tr><td>注册用户图标</td><td><asp:TextBox id="Reg_Pic" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator33" runat="server" ControlToValidate="Reg_Pic" ErrorMessage="*" /></td></tr>
<tr><td>特殊用户图标</td><td><asp:TextBox id="Other_Pic" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator3" runat="server" ControlToValidate="Other_Pic" ErrorMessage="*" /></td></tr>
<tr><td>访客图标</td><td><asp:TextBox id="Guest_Pic" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator34" runat="server" ControlToValidate="Guest_Pic" ErrorMessage="*" /></td></tr>
<tr><td>后台目录</td><td><asp:TextBox id="Admin_Path" runat="server" /><asp:RequiredFieldValidator id="RequiredFieldValidator37" runat="server" ControlToValidate="Admin_Path" ErrorMessage="*" /></td></tr>
<tr><td>上传头像目录</td><td><asp:TextBox id="Upload_Face" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator9" runat="server" ControlToValidate="Upload_Face" ErrorMessage="*" /></td></tr>
<tr><td>上传附件目录</td><td><asp:TextBox id="Upload_File" runat="server" /><asp:RequiredFieldValidator id="Requiredfieldvalidator8" runat="server" ControlToValidate="Upload_File" ErrorMessage="*" /></td></tr>
<tr><td></td><td><input type="submit" id="Submit1" value="保存设置" runat="server"></td></tr>
</table>
</form>
</body></html>
