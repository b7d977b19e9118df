<%@ Page Title="Post" Language="C#" MasterPageFile="~/mstr1.Master" AutoEventWireup="true" CodeBehind="ViewSinglePost.aspx.cs" Inherits="CarGallery.ViewSinglePost" %>

<asp:Content ID="Content1" ContentPlaceHolderID="cphMain" runat="server">
    <h2><asp:Label ID="lblTitle" runat="server"></asp:Label></h2>
    <asp:Label ID="lblPostCreator" runat="server"></asp:Label><br />
    <asp:Label ID="lblDateTime" runat="server"></asp:Label><br />
    <asp:Label ID="lblvisits" runat="server"></asp:Label><br />
    <asp:Image ID="image" runat="server" /><br />
    <asp:LinkButton ID="lbtnViewFull" runat="server" OnClick="lbtnViewFull_Click">View full</asp:LinkButton>
    <asp:Label ID="lbldescription" runat="server"></asp:Label>

    <h3>Comments</h3>
    <asp:GridView ID="gridView1" runat="server" AutoGenerateColumns="False" AllowPaging="True"
        OnPageIndexChanging="gridView1_PageIndexChanging" OnRowCommand="gridView1_RowCommand" OnRowEditing="gridView1_RowEditing">
        <Columns>
            <asp:BoundField DataField="name" HeaderText="Name" />
            <asp:BoundField DataField="datetime" HeaderText="Date" />
            <asp:BoundField DataField="description" HeaderText="Message" HtmlEncode="False" />
        </Columns>
    </asp:GridView>

    <h3>Leave a comment</h3>
    Name : <asp:TextBox ID="txtName" runat="server"></asp:TextBox><br />
    Email : <asp:TextBox ID="txtEmail" runat="server"></asp:TextBox><br />
    Message : <asp:TextBox ID="txtMessage" runat="server" TextMode="MultiLine"></asp:TextBox><br />
    <asp:Button ID="btnSubmit" runat="server" Text="Send" OnClick="btnSubmit_Click" /><br />
    <asp:Label ID="lblMessage" runat="server"></asp:Label>
</asp:Content>
