/*
 * Lists published rows (info_status '1') in MyDataGrid from the table or view named by View, which
 * defaults to contents. It also picks a header image for the current info type. Page_Load loads
 * rights and infoType and restricts the view name. On the first load it binds a query filtered by
 * an info_typecode prefix and an optional level, or by a KEYWORD title match. It then calls
 * SetImgUrl on every request. IB_Submit_Click rebuilds the query from the search controls.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;
using SkySword.Web.UI;

namespace PelroRa
{
	public partial class Content_list3 : ContentBaseClass
	{
		protected System.Web.UI.WebControls.CheckBox CheckBox_Verify;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator3;
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected System.Web.UI.HtmlControls.HtmlForm news;
		protected System.Web.UI.WebControls.ImageButton IB_Submit;
		protected SkySword.Web.UI.PowerDataGrid MyDataGrid;
		protected System.Web.UI.WebControls.PlaceHolder PlaceHolder1;
		protected System.Web.UI.WebControls.TextBox TB_info_biaoti;
		protected System.Web.UI.WebControls.TextBox TB_info_from;
		protected System.Web.UI.WebControls.TextBox TB_News_DateB;
		protected System.Web.UI.WebControls.TextBox TB_News_DateE;
		protected string infoType;
		protected string infoView;
		/// <summary>
		/// Public so that the markup can place the image. SetImgUrl sets it on every load.
		/// </summary>
		public string ImgUrl;

		/// <summary>
		/// Maps each listed type code to a fixed image path. Unknown codes and null fall to the
		/// default, which is m1.gif, the same image used for dyzj_ZHXX.
		/// </summary>
		private void SetImgUrl(String Type)
		{
			switch(Type)
			{
				case "dyzj_ZHXX":
					ImgUrl="../images/dyzj/m1.gif";
					break;
				case "dyzj_DJZS":
					ImgUrl="../images/dyzj/m2.gif";
					break;
				case "dyzj_DYCY":
					ImgUrl="../images/dyzj/m4.gif";
					break;
				case "dyzj_DYZS":
					ImgUrl="../images/dyzj/m5.gif";
					break;
				case "dyzj_GZZJ":
					ImgUrl="../images/dyzj/m6.gif";
					break;
				case "dyzj_DFYLB":
					ImgUrl="../images/dyzj/m7.gif";
					break;
				case "dyzj_DSZS":
					ImgUrl="../images/dyzj/m3.gif";
					break;
				default:
					ImgUrl="../images/dyzj/m1.gif";
					break;
			}
		}

		private void IB_Submit_Click(object sender, System.Web.UI.ImageClickEventArgs e)
		{
			string strSql="select ContentID,info_biaoti,info_fabushijian,info_status,info_level from "+infoView+" where info_status='1' ";

			// An empty InfoType drops the @p0 clause, although "%%" is still passed as its value.
			if (InfoType != "")
				strSql=strSql+" and info_typecode like @p0";
			strSql=strSql+BLFunction2.GetSearchClause(PlaceHolder1)+BLFunction2.GetSearchClause("info_fabushijian",TB_News_DateB,TB_News_DateE);
			// The % wrapping makes @p0 a contains match: an InfoType of xy becomes %xy%.
			BindPowerDataGrid(strSql,MyDataGrid,"%"+InfoType+"%");
		}

		private void Page_Load(object sender, System.EventArgs e)
		{
			GetUserRight();
			infoType=GetFieldValue("InfoType","InfoType",InfoType,"info_roleRights");
			infoView=Request["View"];
			// The view name is spliced into SQL, so it is limited to word characters and dots;
			// anything else falls back to contents.
			if (infoView==null || infoView=="" || !System.Text.RegularExpressions.Regex.IsMatch(infoView,@"^[\w\.]+$"))
				infoView="contents";
			if (!Page.IsPostBack)
			{
				if (!DataFormat.CheckSafeRequest(Request.QueryString["KEYWORD"]))
				{
					DataFormat.GotoSafePage(Page);
					Response.End();
				}

				string keyword = BLFunction2.CheckNullToEmpty(Request.QueryString["KEYWORD"]);

				// Unlike Content_List4, this first-load query filters on info_typecode whatever
				// the view name.
				string SqlStatement ="select ContentID,info_biaoti,info_fabushijian,info_jiezhishijian,info_status,info_level from "+infoView+" where info_status='1'  and info_typecode like @p0";

				if (RequestLevelCode !=string.Empty)
					SqlStatement = SqlStatement +" and info_level = @p1";
				// A non-empty keyword replaces the query entirely, dropping the type and level
				// filters.
				if (keyword != string.Empty) SqlStatement = "select * from " + infoView+" where info_status='1' and info_biaoti like '%"+ keyword +"%'";

				MyDataGrid.Columns[0].Visible=false;
				if (RequestLevelCode != string.Empty)
					MyDataGrid.Columns[0].Visible=true;

				try
				{
					// Only a trailing % is added, so @p0 is a prefix match: an InfoType of dyzj
					// matches dyzj_DJZS.
					BindPowerDataGrid(SqlStatement,MyDataGrid,InfoType+"%",RequestLevelCode);
				}
				catch
				{
					Response.Write("<script>alert('无效参数。');window.parent.close();</script>");
					Response.End();
				}
			}
			// SetImgUrl runs on postbacks too, so ImgUrl is set for every render. Any exception
			// here ends the response with an alert script.
			try
			{
				SetImgUrl(infoType);
			}
			catch
			{
				Response.Write("<script>alert('无效参数。');window.parent.close();</script>");
				Response.End();
			}
		}

		#region Web 窗体设计器生成的代码
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
			//
			InitializeComponent();
			base.OnInit(e);
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{    
			this.IB_Submit.Click += new System.Web.UI.ImageClickEventHandler(this.IB_Submit_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
