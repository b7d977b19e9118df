<%@ Page Title="Gallery" Language="C#" MasterPageFile="~/mstr1.Master" AutoEventWireup="true" CodeBehind="Gallery.cs" Inherits="CarGallery.Gallery" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <asp:DataList ID="dtList" runat="server" RepeatColumns="4">
        <ItemTemplate>
            <a href='<%# Eval("postUrl") %>'>
                <img src='<%# Eval("thumbUrl") %>' alt="" /><br />
                <%# HttpUtility.HtmlEncode(Eval("title")) %>
            </a>
        </ItemTemplate>
    </asp:DataList>
</asp:Content>
