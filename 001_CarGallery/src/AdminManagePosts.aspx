<%@ Page Title="Manage posts" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminManagePosts.cs" Inherits="CarGallery.AdminManagePosts" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Manage posts</h2>
    Show :
    <asp:DropDownList ID="drdlFilter" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drdlFilter_SelectedIndexChanged">
        <asp:ListItem Value="0">All</asp:ListItem>
        <asp:ListItem Value="1">Slide</asp:ListItem>
        <asp:ListItem Value="2">No slide</asp:ListItem>
        <asp:ListItem Value="3">Comments allowed</asp:ListItem>
        <asp:ListItem Value="4">Comments not allowed</asp:ListItem>
    </asp:DropDownList>
    Page size :
    <asp:DropDownList ID="drdnPageSize" runat="server" AutoPostBack="True" OnSelectedIndexChanged="drdnPageSize_SelectedIndexChanged">
        <asp:ListItem>10</asp:ListItem>
        <asp:ListItem>20</asp:ListItem>
        <asp:ListItem>50</asp:ListItem>
    </asp:DropDownList>

    <asp:GridView ID="gridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True"
        OnRowCommand="gridView1_RowCommand" OnRowEditing="gridView1_RowEditing" OnPageIndexChanging="gridView1_PageIndexChanging">
        <Columns>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:CheckBox ID="chkBatchAction" runat="server" />
                    <asp:HiddenField ID="hid" runat="server" Value='<%# Eval("id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="no" HeaderText="No" />
            <asp:TemplateField HeaderText="Photo">
                <ItemTemplate>
                    <img src='<%# Eval("thumb") %>' alt="" />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField DataField="title" HeaderText="Title" />
            <asp:BoundField DataField="visits" HeaderText="Visits" />
            <asp:BoundField DataField="datetime" HeaderText="Date" />
            <asp:BoundField DataField="comments" HeaderText="Comments" />
            <asp:TemplateField HeaderText="Slide">
                <ItemTemplate>
                    <asp:ImageButton ID="ibtnSlide" runat="server" ImageUrl='<%# Eval("slide") %>' CommandName="Slide" CommandArgument='<%# Eval("id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField HeaderText="Comment">
                <ItemTemplate>
                    <asp:ImageButton ID="ibtnComment" runat="server" ImageUrl='<%# Eval("comment") %>' CommandName="Comment" CommandArgument='<%# Eval("id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnEdit" runat="server" Text="Edit" CommandName="Edit" CommandArgument='<%# Eval("id") %>' />
                    <asp:Button ID="btnDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("id") %>' />
                    <asp:Button ID="btnView" runat="server" Text="View" CommandName="View" CommandArgument='<%# Eval("id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>

    <asp:DropDownList ID="drdlBatchAction" runat="server">
        <asp:ListItem Value="0">Slide on</asp:ListItem>
        <asp:ListItem Value="1">Slide off</asp:ListItem>
        <asp:ListItem Value="2">Comments on</asp:ListItem>
        <asp:ListItem Value="3">Comments off</asp:ListItem>
        <asp:ListItem Value="4">Delete</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnBatchAction" runat="server" Text="Apply to checked" OnClick="btnBatchAction_Click" />
</asp:Content>
