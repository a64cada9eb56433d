using System.Web.UI.WebControls;

namespace GarreTix.CoolControls.Web
{
    /// <summary>
    /// A GridView that hands its Sorting handlers the sort direction also when it is bound through DataSource:
    /// a sort of the expression last sorted ascending is descending, any other sort is ascending.
    /// </summary>
    public class CoolGridView : GridView
    {
        protected override void OnSorting(GridViewSortEventArgs e)
        {
            // On the first sort nothing is stored yet, so the `is` test yields false and the sort
            // goes ascending.
            bool lastAscending = ViewState["LastSortDirection"] is SortDirection direction && direction == SortDirection.Ascending;
            e.SortDirection = lastAscending && e.SortExpression == (string)ViewState["LastSortExpression"]
                ? SortDirection.Descending : SortDirection.Ascending;

            base.OnSorting(e);

            // A cancelled sort is not remembered, so it does not flip the next sort's direction.
            if (!e.Cancel)
            {
                ViewState["LastSortExpression"] = e.SortExpression;
                ViewState["LastSortDirection"] = e.SortDirection;
            }
        }
    }
}
