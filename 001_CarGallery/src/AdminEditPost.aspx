<%@ Page Title="Edit post" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminEditPost.cs" Inherits="CarGallery.AdminEditPost" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Edit post</h2>
    Title : <asp:TextBox ID="txtTitle" runat="server"></asp:TextBox><br />
    Description : <asp:TextBox ID="txtDescription" runat="server" TextMode="MultiLine"></asp:TextBox><br />
    Slide :
    <asp:RadioButton ID="rbtnSlideTrue" runat="server" GroupName="slide" Text="Yes" />
    <asp:RadioButton ID="rbtnSlideFalse" runat="server" GroupName="slide" Text="No" /><br />
    Comments :
    <asp:RadioButton ID="rbtnCommentsTrue" runat="server" GroupName="comments" Text="Allowed" />
    <asp:RadioButton ID="rbtnCommentsFalse" runat="server" GroupName="comments" Text="Not allowed" /><br />
    <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
    <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
</asp:Content>
