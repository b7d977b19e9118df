<%@ Page Title="Car Gallery" Language="C#" MasterPageFile="~/mstr1.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="CarGallery.Default" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <asp:Repeater ID="Repeater1" runat="server">
        <ItemTemplate>
            <div>
                <a href='ViewSinglePost.aspx?post_id=<%# Eval("post_id") %>'>
                    <img src='slides/<%# Eval("img") %>' alt="" /><br />
                    <%# HttpUtility.HtmlEncode(Eval("title")) %>
                </a>
            </div>
        </ItemTemplate>
    </asp:Repeater>
</asp:Content>
