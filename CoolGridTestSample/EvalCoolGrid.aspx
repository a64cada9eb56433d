<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="EvalCoolGrid.aspx.cs" Inherits="CoolGridTestSample.EvalCoolGrid" %>
<%@ Register TagPrefix="cc" Namespace="GarreTix.CoolControls.Web" Assembly="GarreTix.CoolControls" %>

<!DOCTYPE html>
<html>
<head>
    <title>EvalCoolGrid</title>
</head>
<body>
    <form id="form1" runat="server">
        <cc:CoolGridView ID="gridSource" runat="server" />
        <asp:Button ID="btnAdd" runat="server" Text="Add" />
        <asp:Button ID="btnRemove" runat="server" Text="Remove" />
        <cc:CoolGridView ID="gridDestination" runat="server" />
    </form>
</body>
</html>
