using System.Web.UI.WebControls;

namespace GarreTix.CoolControls.Web
{
    public class CoolGridView : GridView
    {
    }
}
