/*
 * Shows the detail of one award or track-record entry selected by YjType and id in the query
 * string. Page_Load first hides all result tables and rows; BindData then calls one of three
 * loaders. Each loader queries its view for the id and, only on exactly one row, fills its group
 * of string fields and shows its table. Track records are read from v_lsyj_list_bd. The shared
 * xmmc and gstype fields are written by more than one loader, and any unmatched YjType, empty id
 * or row count other than one leaves everything hidden.
 */
namespace PelroRa
{
	using System;
	using System.Data;
	using System.Data.SqlClient;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using BLWebControl;

	/// <summary>
	///		ContentViewYjgs_Bd 的摘要说明。
	/// </summary>
	public class ContentViewYjgs_Bd : ContentBaseClass
	{
		protected Label LMessage;

		/// <summary>
		/// Unprefixed fields come from BindContent; jxlx and gstype there also decide the
		/// visibility of the zj and mj cells.
		/// </summary>
		protected string id;
		protected string xmmc;
		protected string xmtype;
		protected string jsdw;
		protected string jxlx;
		protected string jxmc;
		protected string sbdw;
		protected string zj;
		protected string mj;
		protected string gstype;
		protected string Lsgstype;
		protected string gsrq;
		//区长优秀建设项目
		protected string QcXmmc;
		protected string QcXmtype;
		protected string QcJxlx;
		protected string QcJxmc;
		protected string QcJsdw;
		protected string QcSbdw;
		protected string QcShrq;
		protected string QcGsrq;
		//类似优秀
		protected string LsXmmc;
		protected string LsJxmc;
		protected string LsJsdw;
		protected string LsXmtype;
		protected string LsJxlx;
		protected string LsSbdw;
		protected string LsShrq;
		protected string Lszj;
		protected string Lsmj;
		protected string LsGsrq;
		protected HtmlTable tlXmjl;
		protected HtmlTable Table1;
		protected HtmlTable tlLsyj;
		protected HtmlTableRow trYj;
		protected HtmlTableRow trLsyj;

		/// <summary>
		/// Cell pairs (1 and 2) that the loaders show or hide together: tdZj/tdMj for BindContent,
		/// tdLsyj* for BindLsYjContent.
		/// </summary>
		protected HtmlTableCell tdZj1;
		protected HtmlTableCell tdZj2;
		protected HtmlTableCell tdMj1;
		protected HtmlTableCell tdMj2;
		protected HtmlTableCell tdLsyjZj1;
		protected HtmlTableCell tdLsyjZj2;
		protected HtmlTableCell tdLsyjMj1;
		protected HtmlTableCell tdLsyjMj2;
		protected HtmlTableRow trQyJxmc;
		protected HtmlTableRow trLsyjJxmc;
		protected string shrq;

		protected System.Web.UI.HtmlControls.HtmlGenericControl Font1;
		protected System.Web.UI.HtmlControls.HtmlGenericControl Font2;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Each request, postbacks included, starts with all results hidden so only the
			// successful loader reveals a table.
			this.tlXmjl.Visible = false;
			this.Table1.Visible = false;
			this.tlLsyj.Visible = false;
			this.trYj.Visible = false;
			this.trLsyj.Visible = false;
			BindData(Request.QueryString["YjType"]);
		}

		#region 获取单位工程优秀奖信息
		private void BindContent()
		{
			// Only a non-empty id is queried; single quotes are doubled so the value stays one SQL
			// string literal, e.g. x'y becomes 'x''y'.
			string id = BLFunction2.CheckNullToEmpty(Request.QueryString["id"]);
			if (id != "")
			{
				string sql="select * from bl_jg..v_YjWsgs_list where id='"+id.Replace("'","''")+"'";
				DataSet ds = DB.ExeSqlForDataSet(sql,"v_YjWsgs_list");
				// Anything other than a single row leaves tlXmjl hidden and the fields unset.
				if ((ds!=null) && (ds.Tables[0]!=null) && (ds.Tables[0].Rows.Count==1))
				{
					this.xmmc=ds.Tables[0].Rows[0]["xmmc"].ToString();
					this.xmtype=ds.Tables[0].Rows[0]["xmtype"].ToString();
					this.jsdw=ds.Tables[0].Rows[0]["jsdw"].ToString();
					this.jxlx=ds.Tables[0].Rows[0]["jxlx"].ToString();
					this.jxmc=ds.Tables[0].Rows[0]["jxmc"].ToString();
					this.sbdw=ds.Tables[0].Rows[0]["sbqy"].ToString();
					this.shrq=ds.Tables[0].Rows[0]["shrq"].ToString();
					this.mj=ds.Tables[0].Rows[0]["webjzmj"].ToString();
					this.zj=ds.Tables[0].Rows[0]["webzj"].ToString();
					this.gstype=ds.Tables[0].Rows[0]["gstype"].ToString();
					this.gsrq=ds.Tables[0].Rows[0]["gsrq"].ToString();
					// A 示范项目 entry hides only the mj cells; the zj cells keep their markup
					// visibility.
					if (jxlx.IndexOf("示范项目")>=0)
					{
						this.trYj.Visible = true;
						this.tdMj1.Visible = false;
						this.tdMj2.Visible = false;
					}
					else
					{
						this.trYj.Visible = true;
						// These ifs are independent, so with several matching substrings the last
						// block wins, e.g. 房建 plus 装饰 ends with the mj cells hidden.
						if (jxlx.IndexOf("房建")>=0)
						{
							this.tdMj1.Visible = true;
							this.tdMj2.Visible = true;
							this.tdZj1.Visible = true;
							this.tdZj2.Visible = true;
						}
						if (jxlx.IndexOf("市政")>=0)
						{
							// 监理单位 contains 监理, so this reduces to a 监理 check; when it fails,
							// tdZj2 stays visible but its content is cleared.
							if ((gstype.IndexOf("监理单位")>=0) || (gstype.IndexOf("监理")>=0))
							{
								this.tdMj1.Visible = false;
								this.tdMj2.Visible = false;
								this.tdZj1.Visible = true;
								this.tdZj2.Visible = true;
							}
							else
							{
								this.tdMj1.Visible = false;
								this.tdMj2.Visible = false;
								this.tdZj1.Visible = true;
								this.tdZj2.Visible = true;
								tdZj2.InnerHtml = "";
							}
						}
						if ((jxlx.IndexOf("装饰")>=0) || (jxlx.IndexOf("幕墙")>=0))
						{
							this.tdMj1.Visible = false;
							this.tdMj2.Visible = false;
							this.tdZj1.Visible = true;
							this.tdZj2.Visible = true;
						}
					}
					this.tlXmjl.Visible = true;
					// Must follow the visibility tests, which read the original jxlx; afterwards
					// jxlx is 未获奖 for jxmc 类似业绩 and 获奖 otherwise.
					if (jxmc == "类似业绩")
						jxlx = "未获奖";
					else
						jxlx = "获奖";
				}
			}
		}
		#endregion

		#region 获取区长优秀工程
		private void BindQcContent()
		{
			string id = BLFunction2.CheckNullToEmpty(Request.QueryString["id"]);
			if (id != "")
			{
				// The CASE gives jxlx the same 类似业绩 → 未获奖, else 获奖 mapping the other loaders apply
				// in C#.
				string sql="select id,sbqy,xmmc,jxdj,jxmc,shrq, case jxmc when '类似业绩' then '未获奖' else '获奖' end as jxlx,gsrq from bl_jg..v_QcyjWsgs_list where id='"+id.Replace("'","''")+"'";
				DataSet ds = DB.ExeSqlForDataSet(sql,"v_QcyjWsgs_list");
				if ((ds!=null) && (ds.Tables[0]!=null) && (ds.Tables[0].Rows.Count==1))
				{
					// xmmc is also set here so the shared name field is filled whichever loader
					// ran.
					this.xmmc=ds.Tables[0].Rows[0]["xmmc"].ToString();
					this.QcXmmc=ds.Tables[0].Rows[0]["xmmc"].ToString();
					// QcJsdw is taken from jxdj, as the query selects no jsdw column.
					this.QcJsdw=ds.Tables[0].Rows[0]["jxdj"].ToString();
					this.QcJxlx=ds.Tables[0].Rows[0]["jxlx"].ToString();
					this.QcJxmc=ds.Tables[0].Rows[0]["jxmc"].ToString();
					this.QcSbdw=ds.Tables[0].Rows[0]["sbqy"].ToString();
					this.QcShrq=ds.Tables[0].Rows[0]["shrq"].ToString();
					this.QcGsrq=ds.Tables[0].Rows[0]["gsrq"].ToString();
					this.Table1.Visible = true;
				}
			}
		}
		#endregion

		#region 获取历史业绩
		private void BindLsYjContent()
		{
			string id = BLFunction2.CheckNullToEmpty(Request.QueryString["id"]);
			if (id != "")
			{
				// Reads the v_lsyj_list_bd view.
				string sql="select * from bl_jg..v_lsyj_list_bd where id='"+id.Replace("'","''")+"'";
				// The DataSet table is named v_lsyj_list although the query reads v_lsyj_list_bd;
				// rows are reached through Tables[0] by index, so the name does not affect lookup.
				DataSet ds = DB.ExeSqlForDataSet(sql,"v_lsyj_list");
				if ((ds!=null) && (ds.Tables[0]!=null) && (ds.Tables[0].Rows.Count==1))
				{
					this.xmmc=ds.Tables[0].Rows[0]["xmmc"].ToString();
					this.LsXmmc=ds.Tables[0].Rows[0]["xmmc"].ToString();
					this.LsJsdw=ds.Tables[0].Rows[0]["jsdw"].ToString();
					this.LsJxlx=ds.Tables[0].Rows[0]["jxlx"].ToString();
					this.LsJxmc=ds.Tables[0].Rows[0]["jxmc"].ToString();
					this.LsSbdw=ds.Tables[0].Rows[0]["sbdw"].ToString();
					this.LsShrq=ds.Tables[0].Rows[0]["shrq"].ToString();
					this.Lsmj=ds.Tables[0].Rows[0]["jzmj"].ToString();
					this.Lszj=ds.Tables[0].Rows[0]["zj"].ToString();
					this.gstype=ds.Tables[0].Rows[0]["gstype"].ToString();
					this.LsGsrq=ds.Tables[0].Rows[0]["gsrq"].ToString();
					this.tlLsyj.Visible = true;
					this.trLsyj.Visible = true;
					// Tests are independent: any later matching block overrides the cell
					// visibility set by an earlier one.
					if ((LsJxlx.IndexOf("房屋建筑") >= 0) || (LsJxlx.IndexOf("房建") >= 0))
					{
						this.tdLsyjMj1.Visible = true;
						this.tdLsyjMj2.Visible = true;
						this.tdLsyjZj1.Visible = true;
						this.tdLsyjZj2.Visible = true;
					}
					if (LsJxlx.IndexOf("市政") >= 0)
					{
						if ((gstype.IndexOf("监理单位") >= 0) || (gstype.IndexOf("监理") >= 0))
						{
							this.tdLsyjMj1.Visible = false;
							this.tdLsyjMj2.Visible = false;
							this.tdLsyjZj1.Visible = true;
							this.tdLsyjZj2.Visible = true;
						}
						else
						{
							this.tdLsyjMj1.Visible = false;
							this.tdLsyjMj2.Visible = false;
							this.tdLsyjZj1.Visible = true;
							this.tdLsyjZj2.Visible = true;
							this.tdLsyjZj2.InnerHtml = "";
						}
					}
					if ((LsJxlx.IndexOf("装饰")>=0) || (LsJxlx.IndexOf("幕墙")>=0))
					{
						this.tdLsyjMj1.Visible = false;
						this.tdLsyjMj2.Visible = false;
						this.tdLsyjZj1.Visible = true;
						this.tdLsyjZj2.Visible = true;
					}
					// Placed after the type tests, which need the original LsJxlx; then 类似业绩 gives
					// 未获奖 and any other jxmc 获奖.
					if (LsJxmc == "类似业绩")
						LsJxlx = "未获奖";
					else
						LsJxlx = "获奖";
				}
			}
		}
		#endregion

		/// <summary>
		/// yzgc, wmgd and sfxm all use BindContent; null or unmatched values hit no case and bind
		/// nothing.
		/// </summary>
		private void BindData(string YjType)
		{
			switch(YjType)
			{
				case "yzgc":
					BindContent();
					break;
				case "wmgd"://文明工地
					BindContent();
					break;
				case "sfxm":
					BindContent();
					break;
				case "qcyj":
					BindQcContent();
					break;
				case "lsyj":
					BindLsYjContent();
					break;
			}
		}

		#region Web 窗体设计器生成的代码
		/// <summary>
		/// Page_Load is hooked to Load here during Init and therefore runs on every request.
		/// </summary>
		override protected void OnInit(EventArgs e)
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
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
