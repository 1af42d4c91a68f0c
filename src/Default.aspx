<%@ Page Title="Home" Language="C#" MasterPageFile="~/Site.Master" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="FreezeHeaderGridview._Default" %>
<asp:Content ContentPlaceHolderID="HeadContent" runat="server">
    <style>
        .frozen { height: 150px; overflow: auto; display: inline-block; }
        .frozen th { position: sticky; top: 0; background: #ddd; }
    </style>
</asp:Content>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <div class="frozen">
        <asp:GridView ID="dgvSample" runat="server" AutoGenerateColumns="false" AllowSorting="true" AllowPaging="true"
            OnSorting="dgvSample_Sorting" OnPageIndexChanging="dgvSample_PageIndexChanging">
            <Columns>
                <asp:BoundField DataField="playername" HeaderText="Player" SortExpression="playername" />
                <asp:BoundField DataField="gameFormat" HeaderText="Game format" SortExpression="gameFormat" />
                <asp:BoundField DataField="country" HeaderText="Country" SortExpression="country" />
            </Columns>
        </asp:GridView>
    </div>
    <asp:GridView ID="GridView1" runat="server" />
</asp:Content>
