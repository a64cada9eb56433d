/*
 * Fills a paged, sortable grid from a 95-row generated table held in the application cache. Only
 * the first non-postback, non-callback request binds in Page_Load. Page and sort handlers,
 * attached in Page_Init, rebind from a fresh copy of the cached table. The sort expression is
 * stored in ViewState, so changing page keeps the last chosen order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GarreTix.CoolControls.Web;

namespace GarreTix.CoolControls.Website
{
    public partial class _Default : System.Web.UI.Page
    {
        protected void Page_Init(object sender, EventArgs e)
        {
            CoolGridView1.PageIndexChanging += new GridViewPageEventHandler(CoolGridView1_PageIndexChanging);
            CoolGridView1.Sorting += new GridViewSortEventHandler(CoolGridView1_Sorting);
        }

        void CoolGridView1_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            DataTable dt = GetDummyData();
            // Reapplies the sort saved by the Sorting handler, so paging keeps the rows in the
            // same order.
            dt.DefaultView.Sort = (string)ViewState["Sort"];
            CoolGridView1.DataSource = dt;
            CoolGridView1.PageIndex = e.NewPageIndex;

            CoolGridView1.DataBind();
            
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !IsCallback)
            {
                CoolGridView1.DataSource = GetDummyData();

                CoolGridView1.DataBind();
            }
        }

        void CoolGridView1_Sorting(object sender, GridViewSortEventArgs e)
        {
            DataTable dt = GetDummyData();
            // For example, sorting on "Name" ascending gives "Name ASC".
            dt.DefaultView.Sort = e.SortExpression + (e.SortDirection == SortDirection.Ascending ? " ASC" : " DESC"); 
            ViewState["Sort"] = dt.DefaultView.Sort;
            CoolGridView1.DataSource = dt;

            CoolGridView1.DataBind();

           
        }

        private DataTable GetDummyData()
        {
            if (Cache["DummyData"] == null)
            {


                DataTable dt = new DataTable();

                dt.Columns.Add("ID", typeof(int));

                dt.Columns.Add("Name", typeof(string));
                dt.Columns.Add("Tax ID", typeof(string));


                for (int ctr = 0; ctr < 95; ctr++)
                    dt.Rows.Add(
                        new object[] { ctr, "Name " + ctr.ToString(), Guid.NewGuid().ToString() });

                Cache["DummyData"] = dt;
            }

            // Sorting works on a copy, so the shared cached table keeps its own DefaultView
            // unchanged.
            return ((DataTable)Cache["DummyData"]).Copy();
        }

    }
}
