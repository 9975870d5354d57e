// Stand-in for the third-party Lion.Data.Library.HtmlEditor.HtmlEditor, which can't be had here:
// a multi-line TextBox whose Text (the HTML being edited) posts back.
namespace Lion.Data.Library.HtmlEditor
{
	public class HtmlEditor : System.Web.UI.WebControls.TextBox
	{
		public HtmlEditor()
		{
			TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
		}
	}
}
