<%@ Page Language="C#" AutoEventWireup="true" Inherits="SilverlightApplication1.Web.NoticeAdminPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>发布公告</title>
</head>
<body>
    <form id="example" runat="server">
        <asp:Label ID="Label1" runat="server" Text="登陆密码：" />
        <asp:TextBox ID="TextBox_dlmm" runat="server" TextMode="Password" />
        <asp:Button ID="btn_sfrz" runat="server" Text="身份认证" OnClick="btn_sfrz_Click" />
        <asp:Label ID="Label_xsgssj" runat="server" />
        <br />
        标题：<asp:TextBox ID="TextBox1" runat="server" />
        <br />
        <textarea id="content1" runat="server" cols="80" rows="10"></textarea>
        <br />
        <asp:Button ID="Button1" runat="server" Text="发布" OnClick="Button1_Click" />
        <asp:Label ID="Label_czjg" runat="server" />
    </form>
</body>
</html>
