<%@ Page Title="Delete comment" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminDeleteComment.cs" Inherits="CarGallery.AdminDeleteComment" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <asp:Label ID="lblQuestion" runat="server"></asp:Label><br />
    <asp:Button ID="btnYes" runat="server" Text="Yes" OnClick="btnYes_Click" />
    <asp:Button ID="btnNo" runat="server" Text="No" OnClick="btnNo_Click" /><br />
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
</asp:Content>
