<%@ Page Language="C#" Inherits="WEB.demo" %>
<!DOCTYPE html>
<html>
<head><title>demo</title></head>
<body>
    <form id="form1" runat="server">
        <asp:DropDownList ID="cboSource" runat="server" />
        <asp:TextBox ID="txtWord" runat="server" />
        <asp:Button ID="btnSearch" runat="server" Text="搜索" OnClick="btnSearch_Click" />
        <asp:GridView ID="dgvMusic" runat="server" OnDataBinding="dgvMusic_DataBinding" OnRowCommand="dgvMusic_RowCommand">
            <Columns>
                <asp:ButtonField CommandName="play" Text="播放" />
                <asp:ButtonField CommandName="detail" Text="详情" />
            </Columns>
        </asp:GridView>
    </form>
</body>
</html>
