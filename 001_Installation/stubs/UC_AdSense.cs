// Stand-in for the ad service (Google AdSense) of the production site: the ad service is not rebuilt,
// the control shows a plain box where the ad would be (markup: web/Common/UC_AdSense.ascx).
namespace SyleTo.DataGrid.Installation.Common
{
	public class UC_AdSense : System.Web.UI.UserControl
	{
	}
}
