<%@ Page Language="C#" AutoEventWireup="true" Inherits="SilverlightApplication1.Web.AnnouncementPage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>登录密码</title>
</head>
<body>
    <form id="example" runat="server">
        <asp:Label ID="Label1" runat="server" Text="登录密码：" />
        <asp:TextBox ID="TextBox_dlmm" runat="server" />
        <asp:Button ID="VerifyButton" runat="server" Text="验证" OnClick="Button1_Click" />
        <br />
        <asp:TextBox ID="TextBox_nf" runat="server" />
        <asp:TextBox ID="TextBox_yf" runat="server" />
        <asp:Button ID="btn_cx" runat="server" Text="查询" />
        <asp:Button ID="btn_sc" runat="server" Text="删除" />
        <asp:Label ID="Label_xsgssj" runat="server" />
        <asp:GridView ID="GridView_ggbt" runat="server" />
        <asp:TextBox ID="TextBox_bt" runat="server" />
        <textarea id="content1" runat="server"></textarea>
        <asp:Button ID="Btn_xggg" runat="server" Text="保存" OnClick="Button2_Click" />
        <asp:Label ID="Label_xszt" runat="server" />
    </form>
</body>
</html>
