<%@ Page Title="About" Language="C#" MasterPageFile="~/mstr1.Master" AutoEventWireup="true" CodeBehind="About.cs" Inherits="CarGallery.About" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>About</h2>
    <p>Car Gallery: photos of cars, each with its story and your comments.</p>
</asp:Content>
