<%@ Page Title="Login" Language="C#" MasterPageFile="~/mstr1.Master" AutoEventWireup="true" CodeBehind="Login.aspx.cs" Inherits="CarGallery.Login" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    Username : <asp:TextBox ID="txtUsername" runat="server"></asp:TextBox><br />
    Password : <asp:TextBox ID="txtPassword" runat="server" TextMode="Password"></asp:TextBox><br />
    <asp:Button ID="btnLogin" runat="server" Text="Login" OnClick="btnLogin_Click" /><br />
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
</asp:Content>
