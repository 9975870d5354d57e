/*
 * Base page for the content pages. It opens five named connections, reads request parameters,
 * works out the signed-in user's rights for each information type, and binds grids and data lists
 * to query results. Rights come from joining UserInfo, UserRoles and info_roleRights on
 * SessionLoginName, so a visitor without a session is judged as the guest account. GetUserRight()
 * fills the three Has…Right fields, and CheckUserModuleRight calls it before testing them. Pages
 * should read those fields only after one of these two has run.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using BLWebControl;

namespace PelroRa
{
	/// <summary>
	/// 信息页面基类：数据连接、请求参数、登录用户与权限、数据绑定
	/// </summary>
	public class ContentBaseClass : System.Web.UI.Page
	{
		protected BLDataAccess DB = new BLDataAccess("DB");
		protected BLDataAccess oaDB = new BLDataAccess("oaDB");
		protected BLDataAccess DBxmjj = new BLDataAccess("DBxmjj");
		protected BLDataAccess DBCorp = new BLDataAccess("DBCorp");
		/// <summary>
		/// Within this class the ZB connection is used only by BindZBPowerDataGrid.
		/// </summary>
		private BLDataAccess zbDB = new BLDataAccess("ZB");

		protected bool HasViewRight;
		protected bool HasEditRight;
		protected bool HasVerifyRight;
		private string typeName;

		#region 请求参数
		/// <summary>
		/// 信息类别：请求中的 InfoType，设置后在回发之间保留
		/// </summary>
		public string InfoType
		{
			get
			{
				// ViewState is checked before the request, so once InfoType is set the value
				// survives postbacks even if the query string differs.
				if (ViewState["InfoType"] != null)
					return ViewState["InfoType"].ToString();
				return BLFunction2.CheckNullToEmpty(Request["InfoType"]);
			}
			set
			{
				ViewState["InfoType"] = value;
			}
		}

		public string TypeName
		{
			get { return typeName; }
			set { typeName = value; }
		}

		public string RequestLevelCode
		{
			get { return BLFunction2.CheckNullToEmpty(Request.QueryString["LevelCode"]); }
		}
		#endregion

		#region 用户与权限
		/// <summary>
		/// 登录名；未登录时为 guest，公众按 guest 帐号的权限浏览
		/// </summary>
		public string SessionLoginName
		{
			get
			{
				string name = Session["LoginName"] as string;
				return name == null || name == "" ? "guest" : name;
			}
		}

		/// <summary>
		/// 用户的某一角色在该类别上是否有 VIEW、Edit 或 Verify 权限
		/// </summary>
		public bool GetUserRight(string infoType, string right)
		{
			string column;
			// The match ignores case, so "Edit" and "EDIT" pick the same column. Any other right
			// returns false without running a query.
			switch (right.ToUpper())
			{
				case "VIEW":
					column = "right_view";
					break;
				case "EDIT":
					column = "right_edit";
					break;
				case "VERIFY":
					column = "right_verify";
					break;
				default:
					return false;
			}
			// Only the column name is concatenated, and it is one of the three fixed above. The
			// user and the type are bound as @p0 and @p1.
			string sql = "select count(*) from UserInfo as U, UserRoles as A, info_roleRights as B where U.loginId=A.loginId and A.RoleId=B.RoleId and U.loginName=@p0 and B.InfoType=@p1 and B." + column + "=1";
			// Any count other than "0" grants the right, so several matching roles act the same as
			// one.
			return DB.ExeSqlForString(sql, SessionLoginName, infoType) != "0";
		}

		public bool GetUserRight(string right)
		{
			return GetUserRight(InfoType, right);
		}

		public void GetUserRight()
		{
			HasViewRight = GetUserRight("VIEW");
			HasEditRight = GetUserRight("Edit");
			HasVerifyRight = GetUserRight("Verify");
		}

		/// <summary>
		/// 没有编辑或审核权限时提示并转到错误页
		/// </summary>
		public void CheckUserModuleRight()
		{
			GetUserRight();
			if (!HasEditRight && !HasVerifyRight)
			{
				Response.Write("<script>alert(\"您没有此模块的管理权限！\");location='../public/ErrorMsg.aspx';</script>");
				// After the alert script is written, Response.End ends the response, so the rest
				// of the page does not run for a user without rights.
				Response.End();
			}
		}
		#endregion

		#region 数据读取
		public string GetFieldValue(string field, string keyField, string keyValue, string table)
		{
			return DB.ExeSqlForString("select " + field + " from " + table + " where " + keyField + "=@p0", keyValue);
		}

		public bool HasInfoLevel(string infoType)
		{
			return DB.ExeSqlForString("select count(*) from d_levelcode where infoType=@p0", infoType) != "0";
		}

		public void LoadDepts(out DataSet ds)
		{
			ds = DB.ExeSqlForDataSet("select typename,infotype from d_infotype where infotype like 'DEPT%' order by infotype", "d_infotype");
		}

		/// <summary>
		/// 用户有权限的信息类别
		/// </summary>
		public void LoadNode(out DataSet ds)
		{
			string sql = "select distinct D.typename,D.infotype from d_infotype as D, info_roleRights as B, UserRoles as A, UserInfo as U where D.infotype=B.InfoType and B.RoleId=A.RoleId and A.loginId=U.loginId and U.loginName=@p0 and (B.right_view=1 or B.right_edit=1 or B.right_verify=1) order by D.infotype";
			ds = DB.ExeSqlForDataSet(sql, "d_infotype", SessionLoginName);
		}
		#endregion

		#region 数据绑定
		private static void Bind(BLDataAccess db, string sql, BaseDataList list, params object[] values)
		{
			// The first table's DefaultView is bound, and values map to @p0, @p1 ... in order.
			list.DataSource = db.ExeSqlForDataSet(sql, "Table", values).Tables[0].DefaultView;
			list.DataBind();
		}

		/// <summary>
		/// values 绑定为 SQL 中的 @p0、@p1 ...
		/// </summary>
		public void BindPowerDataGrid(string sql, DataGrid grid, params object[] values)
		{
			Bind(DB, sql, grid, values);
		}

		/// <summary>
		/// 图审与项目库的视图
		/// </summary>
		public void BindTssjDataGrid(string sql, DataGrid grid)
		{
			Bind(DBxmjj, sql, grid);
		}

		public void BindCorpDataGrid(string sql, DataGrid grid)
		{
			Bind(DBCorp, sql, grid);
		}

		public void BindOAPowerDataGrid(string sql, DataGrid grid)
		{
			Bind(oaDB, sql, grid);
		}

		/// <summary>
		/// 审批公示表
		/// </summary>
		public void BindZBPowerDataGrid(string sql, DataGrid grid)
		{
			Bind(zbDB, sql, grid);
		}

		public void BindXTDataList(string sql, DataList list)
		{
			Bind(DBxmjj, sql, list);
		}

		/// <summary>
		/// 该列的删除按钮先请求确认
		/// </summary>
		public void SetDataGridItemAttribute(DataGridItemEventArgs e, int column)
		{
			// Only Item and AlternatingItem rows are touched; header, footer, edit and selected
			// rows are skipped.
			if (e.Item.ItemType != ListItemType.Item && e.Item.ItemType != ListItemType.AlternatingItem)
				return;
			// Every WebControl in the given cell gets the confirm prompt, not only a delete
			// button.
			foreach (System.Web.UI.Control control in e.Item.Cells[column].Controls)
				if (control is WebControl)
					((WebControl)control).Attributes.Add("onclick", "return confirm('确定要删除吗？');");
		}
		#endregion
	}
}
