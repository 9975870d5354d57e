namespace PelroRa
{
	using System;
	using BLWebControl;
	using SkySword.Web.UI;

	/// <summary>
	/// Summary description for Frmhgz.
	/// </summary>
	public class FrmHgz : PelroRa.ContentBaseClass
	{
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// The unfiltered v_hgz_all list is bound only on the first request. Postbacks do not
			// rebind the grid here.
			if(!IsPostBack)
				BindTssjDataGrid("select * from v_hgz_all",MyDataGrid);
		}
		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {    
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion
	}
}
