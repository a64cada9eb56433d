/*
 * Builds two in-memory DataTables of fixed sample rows and binds them to the page's source and
 * destination CoolGridView controls. Page_Load drives the whole path. For the source table and
 * then the destination table, it creates the columns, fills the rows and only then binds the table
 * to its grid. The tables live in instance fields that the create, populate and bind steps all
 * share. Both tables have an Int32 Checked column holding 0 or 1, plus string JNoCtrlLot and
 * AnalyserTypeCtrlNo columns. The destination table adds a string SiteAssay column.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GarreTix.CoolControls.Web;

namespace CoolGridTestSample
{
    public partial class EvalCoolGrid : System.Web.UI.Page
    {

        /// <summary>
        /// Null until CreateSourceGridDataTable runs. ASP.NET builds a new page object for each
        /// request, so this table is created, filled and bound again on every load.
        /// </summary>
        DataTable m_dtSourceGrid = null;
        DataTable m_dtDestinationGrid = null;

        /// <summary>
        /// There is no IsPostBack check, so every request, including a postback from either button,
        /// replaces both grids' data with the same fixed rows.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Create Grid 1 data source.
            CreateSourceGridDataTable();
			// Must come after the create call. Populating calls NewRow on the field and sets
			// columns by name, which fails on a null table or a missing column.
			PopulateSourceGridDataTable();

            // Create Grid 2 data source.
            CreateDestinationGridDataTable();
			PopulateDestinationGridDataTable();

            // Bind data sources.
            this.gridSource.DataSource = m_dtSourceGrid;
            // Setting DataSource alone shows nothing; DataBind reads the table's six rows into the
            // grid at this point.
            this.gridSource.DataBind();

            this.gridDestination.DataSource = m_dtDestinationGrid;
            // The destination grid is bound the same way, with its four rows.
            this.gridDestination.DataBind();
        }


        private void CreateSourceGridDataTable()
        {
            // Lazy creation plus the column-count guard below mean a repeat call adds nothing.
            // Adding a second column named Checked would throw a DuplicateNameException.
            if (m_dtSourceGrid == null)
            {
                m_dtSourceGrid = new DataTable();
            }
            if (m_dtSourceGrid != null && m_dtSourceGrid.Columns.Count == 0)
            {
                DataColumn myDataColumn;
                myDataColumn = new DataColumn();
                // Type.GetType with the full name resolves to int, so Checked stores the numbers 0
                // or 1 rather than a bool.
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "Checked";
                m_dtSourceGrid.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "JNoCtrlLot";
                m_dtSourceGrid.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "AnalyserTypeCtrlNo";
                m_dtSourceGrid.Columns.Add(myDataColumn);
            }

        }

        private void CreateDestinationGridDataTable()
        {
            if (m_dtDestinationGrid == null)
            {
                m_dtDestinationGrid = new DataTable();
            }
            // Same guard as the source table: columns are added only while the table has none.
            if (m_dtDestinationGrid != null && m_dtDestinationGrid.Columns.Count == 0)
            {
                DataColumn myDataColumn;
                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.Int32");
                myDataColumn.ColumnName = "Checked";
                m_dtDestinationGrid.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                // SiteAssay is kept as a string so values such as 000076556 keep their leading
                // zeros.
                myDataColumn.ColumnName = "SiteAssay";
                m_dtDestinationGrid.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "JNoCtrlLot";
                m_dtDestinationGrid.Columns.Add(myDataColumn);

                myDataColumn = new DataColumn();
                myDataColumn.DataType = System.Type.GetType("System.String");
                myDataColumn.ColumnName = "AnalyserTypeCtrlNo";
                m_dtDestinationGrid.Columns.Add(myDataColumn);

            }
        }

        /// <summary>
        /// Unlike the create step, this method has no guard. Each call appends six more rows, so a
        /// second call would leave twelve, because there is no key to reject duplicates.
        /// </summary>
        private void PopulateSourceGridDataTable()
        {
            // Create Row 1
            DataRow myDataRow;
            // NewRow only builds a row with the table's schema; the row joins the table at
            // Rows.Add.
            myDataRow = m_dtSourceGrid.NewRow();
            myDataRow["Checked"] = 0;
            myDataRow["JNoCtrlLot"] = "J560006145";
            myDataRow["AnalyserTypeCtrlNo"] = "V343FS";
            m_dtSourceGrid.Rows.Add(myDataRow);

            // Create Row 2
            myDataRow = m_dtSourceGrid.NewRow();
            // Rows 2, 3 and 5 set Checked to 1, so three of the six source rows start checked.
            myDataRow["Checked"] = 1;
            myDataRow["JNoCtrlLot"] = "J560008148";
            myDataRow["AnalyserTypeCtrlNo"] = "V843FS";
            m_dtSourceGrid.Rows.Add(myDataRow);

            // Create Row 3
            myDataRow = m_dtSourceGrid.NewRow();
            myDataRow["Checked"] = 1;
            myDataRow["JNoCtrlLot"] = "J560006382";
            myDataRow["AnalyserTypeCtrlNo"] = "V043FS";
            m_dtSourceGrid.Rows.Add(myDataRow);

            // Create Row 4
            myDataRow = m_dtSourceGrid.NewRow();
            myDataRow["Checked"] = 0;
            myDataRow["JNoCtrlLot"] = "J560004510";
            myDataRow["AnalyserTypeCtrlNo"] = "V443FS";
            m_dtSourceGrid.Rows.Add(myDataRow);

            // Create Row 5
            myDataRow = m_dtSourceGrid.NewRow();
            myDataRow["Checked"] = 1;
            myDataRow["JNoCtrlLot"] = "J560007382";
            myDataRow["AnalyserTypeCtrlNo"] = "V643FS";
            m_dtSourceGrid.Rows.Add(myDataRow);

            // Create Row 6
            myDataRow = m_dtSourceGrid.NewRow();
            myDataRow["Checked"] = 0;
            myDataRow["JNoCtrlLot"] = "J560005510";
            myDataRow["AnalyserTypeCtrlNo"] = "V343FS";
            m_dtSourceGrid.Rows.Add(myDataRow);

        }

        /// <summary>
        /// Appends four rows in the same way, each also filling SiteAssay; calling it twice would
        /// leave eight.
        /// </summary>
        private void PopulateDestinationGridDataTable()
        {
            // Create Row 1
            DataRow myDataRow;
            myDataRow = m_dtDestinationGrid.NewRow();
            myDataRow["Checked"] = 0;
            myDataRow["SiteAssay"] = "000076556";
            myDataRow["JNoCtrlLot"] = "J560400145";
            myDataRow["AnalyserTypeCtrlNo"] = "V243FS";
            m_dtDestinationGrid.Rows.Add(myDataRow);

            // Create Row 2
            myDataRow = m_dtDestinationGrid.NewRow();
            // Only rows 2 and 3 set Checked to 1, so two of the four destination rows start
            // checked.
            myDataRow["Checked"] = 1;
            myDataRow["SiteAssay"] = "000067556";
            myDataRow["JNoCtrlLot"] = "J560400148";
            myDataRow["AnalyserTypeCtrlNo"] = "V343FS";
            m_dtDestinationGrid.Rows.Add(myDataRow);

            // Create Row 3
            myDataRow = m_dtDestinationGrid.NewRow();
            myDataRow["Checked"] = 1;
            myDataRow["SiteAssay"] = "010078744";
            myDataRow["JNoCtrlLot"] = "J560040382";
            myDataRow["AnalyserTypeCtrlNo"] = "V436FS";
            m_dtDestinationGrid.Rows.Add(myDataRow);

            // Create Row 4
            myDataRow = m_dtDestinationGrid.NewRow();
            myDataRow["Checked"] = 0;
            myDataRow["SiteAssay"] = "010078474";
            myDataRow["JNoCtrlLot"] = "J560700510";
            myDataRow["AnalyserTypeCtrlNo"] = "V453FS";
            m_dtDestinationGrid.Rows.Add(myDataRow);
        }

    }
}
