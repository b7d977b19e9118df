<%@ Page Title="Admin" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminDefault.cs" Inherits="CarGallery.AdminDefault" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Admin</h2>
    <p>Choose what to manage from the links above.</p>
</asp:Content>
