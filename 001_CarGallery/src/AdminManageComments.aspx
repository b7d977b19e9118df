<%@ Page Title="Manage comments" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="AdminManageComments.cs" Inherits="CarGallery.AdminManageComments" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2>Manage comments</h2>
    Show :
    <asp:DropDownList ID="drdlFilter" runat="server">
        <asp:ListItem Value="0">All</asp:ListItem>
        <asp:ListItem Value="1">Confirmed</asp:ListItem>
        <asp:ListItem Value="2">Unconfirmed</asp:ListItem>
    </asp:DropDownList>
    Post id : <asp:TextBox ID="txtPostID" runat="server"></asp:TextBox>
    <asp:Button ID="btnFilter" runat="server" Text="Filter" OnClick="btnFilter_Click" />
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
            <asp:BoundField DataField="post_id" HeaderText="Post" />
            <asp:BoundField DataField="name" HeaderText="Name" />
            <asp:BoundField DataField="email" HeaderText="Email" />
            <asp:BoundField DataField="description" HeaderText="Message" />
            <asp:BoundField DataField="datetime" HeaderText="Date" />
            <asp:BoundField DataField="ip" HeaderText="IP" />
            <asp:TemplateField HeaderText="Confirmed">
                <ItemTemplate>
                    <asp:ImageButton ID="ibtnConfirm" runat="server" ImageUrl='<%# Eval("confirmed") %>' CommandName="Confirm" CommandArgument='<%# Eval("id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
            <asp:TemplateField>
                <ItemTemplate>
                    <asp:Button ID="btnDelete" runat="server" Text="Delete" CommandName="Delete" CommandArgument='<%# Eval("id") %>' />
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>

    <asp:DropDownList ID="drdlBatchAction" runat="server">
        <asp:ListItem Value="0">Confirm</asp:ListItem>
        <asp:ListItem Value="1">Unconfirm</asp:ListItem>
        <asp:ListItem Value="2">Delete</asp:ListItem>
    </asp:DropDownList>
    <asp:Button ID="btnBatchAction" runat="server" Text="Apply to checked" OnClick="btnBatchAction_Click" />
</asp:Content>
