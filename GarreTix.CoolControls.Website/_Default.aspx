<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_Default.aspx.cs" Inherits="GarreTix.CoolControls.Website._Default" %>
<%@ Register TagPrefix="cc" Namespace="GarreTix.CoolControls.Web" Assembly="GarreTix.CoolControls" %>

<!DOCTYPE html>
<html>
<head>
    <title>CoolGridView</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:ScriptManager ID="ScriptManager1" runat="server" />
        <asp:UpdatePanel ID="UpdatePanel1" runat="server">
            <ContentTemplate>
                <cc:CoolGridView ID="CoolGridView1" runat="server" AllowPaging="true" AllowSorting="true" />
                <asp:Button ID="btnTest" runat="server" Text="Test" />
            </ContentTemplate>
        </asp:UpdatePanel>
    </form>
</body>
</html>
