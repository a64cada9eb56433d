namespace GarreTix.CoolControls.Website
{
    public partial class _Default
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::GarreTix.CoolControls.Web.CoolGridView CoolGridView1;

        protected global::System.Web.UI.WebControls.Button btnTest;
    }
}
