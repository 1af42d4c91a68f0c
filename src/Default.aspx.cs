/*
 * Fills a sortable, paged grid from an in-memory table of sample cricket players. On the first
 * request BindGridView builds the table, stores it in ViewState and binds it. Sorting and paging
 * postbacks read that table back from ViewState instead of rebuilding it. The dir property, also
 * kept in ViewState, flips on every sort request, so repeated clicks alternate the direction.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace FreezeHeaderGridview
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The data is built only on the first request; postbacks get it from ViewState inside
            // the grid's event handlers.
            if (!IsPostBack)
                BindGridView();
        }
        private void BindGridView()
        {
            try
            {
                DataTable table = new DataTable();

                // The columns are added without a type, so they hold strings and sorting compares
                // text.
                table.Columns.Add("playername");
                table.Columns.Add("gameFormat");
                table.Columns.Add("country");

                table.Rows.Add("Sample Player", "T20", "Sampletown");
                table.Rows.Add("Sachin", "Test/ODI/T20", "India");
                table.Rows.Add("Shewag", "Test/ODI/T20", "India");
                table.Rows.Add("Dravid", "Test/ODI", "India");
                table.Rows.Add("Ganguly", "Test/ODI", "India");
                table.Rows.Add("Yuvaraj", "Test/ODI/T20", "India");
                table.Rows.Add("Gillchrist", "Test/ODI/T20", "Aus");
                table.Rows.Add("Megrath", "Test/ODI", "Aus");
                table.Rows.Add("Insi", "Test/ODI", "Pak");
                table.Rows.Add("Malik", "Test/ODI/T20", "Pak");
                table.Rows.Add("YounisKan", "Test/ODI/T20", "Pak");
                table.Rows.Add("Sankakara", "Test/ODI/T20", "SL");
                table.Rows.Add("Malinga", "Test/ODI/T20", "SL");
                table.Rows.Add("Muralitharan", "Test/ODI/T20", "SL");
                table.Rows.Add("Dhoni", "Test/ODI/T20", "India");
                table.Rows.Add("Raina", "Test/ODI/T20", "India");
                table.Rows.Add("Koli", "Test/ODI/T20", "India");
                table.Rows.Add("Aswin", "Test/ODI/T20", "India");
                table.Rows.Add("B.Kumar", "Test/ODI/T20", "India");
                table.Rows.Add("Dhawan", "Test/ODI/T20", "India");
                table.Rows.Add("James Anderson", "Test/ODI/T20", "Eng");
                table.Rows.Add("Broad", "Test/ODI/T20", "Eng");
                table.Rows.Add("Bell", "Test/ODI/T20", "Eng");
                table.Rows.Add("Maxwell", "Test/ODI/T20", "Aus");
                table.Rows.Add("White", "Test/ODI/T20", "Aus");
                table.Rows.Add("Hadin", "Test/ODI/T20", "Aus");
                table.Rows.Add("Marsh", "Test/ODI/T20", "Aus");
                table.Rows.Add("Root", "Test/ODI/T20", "Eng");
                
               
                // The table round-trips to the client in ViewState with each postback, which lets
                // the sorting and paging handlers reuse it.
                this.ViewState["data"] = table;
                dgvSample.DataSource = table;
                dgvSample.DataBind();
            }
            catch { }
        }
        /// <summary>
        /// Stores the last sort direction. On first read it defaults to Ascending, so the first
        /// sort request produces Descending.
        /// </summary>
        public SortDirection dir
        {
            get
            {
                if (ViewState["dirState"] == null)
                {
                    ViewState["dirState"] = SortDirection.Ascending;

                }
                return (SortDirection)ViewState["dirState"];
            }
            set
            {
                ViewState["dirState"] = value;
            }
        }

        protected void dgvSample_Sorting(object sender, GridViewSortEventArgs e)
        {
            DataTable dt = this.ViewState["data"] as DataTable;

            string direction = string.Empty;

            // The stored direction is flipped and the new value is used: a stored Ascending gives
            // "Desc", and a stored Descending gives "Asc". One value is shared by all columns, so
            // sorting a different column continues the alternation.
            if (dir == SortDirection.Ascending)
            {
                dir = SortDirection.Descending;
                direction = "Desc";

            }

            else
            {
                dir = SortDirection.Ascending;
                direction = "Asc";
            }
            DataView view = new DataView(dt);
            // For example, a first click on the country header yields "country Desc".
            // SortExpression must name a column of the table.
            view.Sort = e.SortExpression + " " + direction;
            // Binding the view, not the table, applies the order. ViewState keeps the unsorted
            // table, so a later page change binds the original order.
            dgvSample.DataSource = view;
            dgvSample.DataBind();

        }

        protected void dgvSample_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            DataTable dt = this.ViewState["data"] as DataTable;
            // The new index is set before binding so the grid renders that page of the stored
            // table.
            dgvSample.PageIndex = e.NewPageIndex;
            dgvSample.DataSource = dt;
            dgvSample.DataBind();
        }

    }
}
