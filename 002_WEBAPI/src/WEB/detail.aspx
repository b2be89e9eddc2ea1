<%@ Page Language="C#" Inherits="WEB.detail" %>
<!DOCTYPE html>
<html>
<head><title>detail</title></head>
<body>
    <form id="form1" runat="server">
        <asp:Label ID="lblName" runat="server" />
        <asp:Label ID="lblArtist" runat="server" />
        <asp:Label ID="lblAlbum" runat="server" />
        <asp:HyperLink ID="lblUrl" runat="server" Text="链接" />
        <asp:Image ID="picAlbum" runat="server" />
        <asp:ListBox ID="lrcView" runat="server" />
    </form>
</body>
</html>
