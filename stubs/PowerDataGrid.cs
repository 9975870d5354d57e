// Stand-in for the third-party SkySword.Web.UI.PowerDataGrid, which can't be had here.
// The pages call only DataGrid members, so a plain DataGrid does its work.
namespace SkySword.Web.UI
{
	public class PowerDataGrid : System.Web.UI.WebControls.DataGrid
	{
	}
}
