<%@ Page Language="C#" AutoEventWireup="true" Inherits="Silverlight.Web.WebForm1" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>公告管理</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="Label1" runat="server" Text="登录密码：" />
        <asp:TextBox ID="TextBox_dlmm" runat="server" TextMode="Password" />
        <asp:Button ID="btn_sfrz" runat="server" Text="登录" OnClick="btn_sfrz_Click" />
        <br />
        <asp:TextBox ID="TextBox_nf" runat="server" />年
        <asp:TextBox ID="TextBox_yf" runat="server" />月
        <asp:Button ID="btn_cx" runat="server" Text="查询" OnClick="btn_cx_Click" />
        <asp:Button ID="btn_sc" runat="server" Text="删除" OnClick="btn_sc_Click" />
        <asp:Label ID="Label_xsgssj" runat="server" />
        <br />
        <asp:Label ID="Label2" runat="server" Text="公告列表" />
        <asp:GridView ID="GridView_ggbt" runat="server" AutoGenerateColumns="false" DataKeyNames="ID" AllowPaging="true"
            OnPageIndexChanging="GridView_ggbt_PageIndexChanging" OnSelectedIndexChanging="GridView_ggbt_SelectedIndexChanging">
            <Columns>
                <asp:CommandField ShowSelectButton="true" SelectText="选择" />
                <asp:BoundField DataField="ggbt" HeaderText="公告标题" />
                <asp:BoundField DataField="kssj" HeaderText="开始时间" />
            </Columns>
        </asp:GridView>
        公告标题：<asp:TextBox ID="TextBox_bt" runat="server" />
        <br />
        <textarea id="content1" runat="server" cols="80" rows="10"></textarea>
        <br />
        <asp:Button ID="Btn_xggg" runat="server" Text="修改公告" OnClick="Btn_xggg_Click" />
        <asp:Label ID="Label_xszt" runat="server" />
    </form>
</body>
</html>
