<%@ Page Title="Settings" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminSettings.cs" Inherits="CarGallery.AdminSettings" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Settings</h2>
    Name : <asp:TextBox ID="txtName" runat="server"></asp:TextBox><br />
    Current password : <asp:TextBox ID="txtCurrentPass" runat="server" TextMode="Password"></asp:TextBox><br />
    New password : <asp:TextBox ID="txtNewPass" runat="server" TextMode="Password"></asp:TextBox><br />
    Confirm new password : <asp:TextBox ID="txtNewPassConfirm" runat="server" TextMode="Password"></asp:TextBox><br />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" /><br />
    <asp:Label ID="lblMsg" runat="server"></asp:Label>
</asp:Content>
