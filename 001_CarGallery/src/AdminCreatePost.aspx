<%@ Page Title="Create post" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminCreatePost.cs" Inherits="CarGallery.AdminCreatePost" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Create post</h2>
    Title : <asp:TextBox ID="txtTitle" runat="server"></asp:TextBox><br />
    Description : <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox><br />
    Photo : <asp:FileUpload ID="fileUpload1" runat="server" /><br />
    Slide image (optional) : <asp:FileUpload ID="fileUpload2" runat="server" /><br />
    Slide :
    <asp:RadioButton ID="rbtnSlideTrue" runat="server" GroupName="slide" Text="Yes" />
    <asp:RadioButton ID="rbtnSlideFalse" runat="server" GroupName="slide" Text="No" Checked="True" /><br />
    Comments :
    <asp:RadioButton ID="rbtnCommentsTrue" runat="server" GroupName="comments" Text="Allowed" Checked="True" />
    <asp:RadioButton ID="rbtnCommentsFalse" runat="server" GroupName="comments" Text="Not allowed" /><br />
    <asp:Button ID="btnCreate" runat="server" Text="Create" OnClick="btnCreate_Click" />
</asp:Content>
