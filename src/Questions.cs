/*
 * Edits an existing Questions row, or creates a new one, holding the question text and an HTML
 * answer. Page_Load reads questionid into QuestionsID on every request. On the first load it fills
 * the text box and the editor from the matching row. btnOK_Click checks both inputs, updates that
 * row or, when there is no id, adds a new one, and then reloads the opener window and closes this
 * one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BLWebControl;

namespace PelroRa
{
	public partial class Questions : ContentBaseClass
	{
		protected System.Web.UI.WebControls.Label Label2;
		protected System.Web.UI.WebControls.Label Label3;
		protected System.Web.UI.WebControls.Label Label4;
		protected System.Web.UI.WebControls.TextBox txQuestions;
		protected Lion.Data.Library.HtmlEditor.HtmlEditor HtmlEditor1;
		protected System.Web.UI.WebControls.Button btnOK;
		protected System.Web.UI.WebControls.Label Label1;
		/// <summary>
		/// An empty value means a new question. Page_Load sets it on every request, so the click
		/// handler, which runs after Load, sees it.
		/// </summary>
		private string QuestionsID;
		private void Page_Load(object sender, System.EventArgs e)
		{
			if (!DataFormat.CheckSafeRequest(Request["questionid"]))
			{
				DataFormat.GotoSafePage(Page);
				Response.End();
			}

			QuestionsID=BLFunction2.NullStringToEmpty(Request.QueryString["questionid"]);
			if (!IsPostBack)
			{
				// With no id, the form starts blank for a new entry.
				if (QuestionsID=="") return;
				string strSql= "select * from Questions where Questionid='"+QuestionsID+"'";
				DataSet ds= DB.ExeSqlForDataSet(strSql,"Questions");
				// An unknown id leaves the form empty and shows only an alert.
				if(ds.Tables[0].Rows.Count>0)
				{
					txQuestions.Text=ds.Tables[0].Rows[0]["Questions"].ToString();
					HtmlEditor1.Text=ds.Tables[0].Rows[0]["Answer"].ToString();
				}
				else
					Response.Write("<script>alert(\"QuestionID错误！请联系管理员\");</script>");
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
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
	
		#endregion

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The question is checked after trimming, but the answer is only checked for an exact
			// empty string.
			if (txQuestions.Text.Trim()=="")
				Response.Write("<script>alert(\"请输入问题\");</script>");
			else if (HtmlEditor1.Text =="")
				Response.Write("<script>alert(\"请输入解答内容\");</script>");
			else
			{
				string strSql="";
				DataSet ds=new DataSet();
				if (QuestionsID=="")
				{
					// The where 1=2 condition returns no rows but still gives the table's columns,
					// so NewRow produces a row that fits for the insert.
					strSql= "select * from Questions where 1=2";
					ds= DB.ExeSqlForDataSet(strSql,"Table");
					ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
				}
				else
				{
					strSql= "select * from Questions where QuestionID='"+QuestionsID+"'";
					ds= DB.ExeSqlForDataSet(strSql,"Table");
				}
				ds.Tables[0].Rows[0]["Questions"]=txQuestions.Text.Trim();
				ds.Tables[0].Rows[0]["Answer"]=HtmlEditor1.Text.Trim();
				// The same select text and table name that filled ds are handed to DB.Update
				// together with the changed row.
				DB.Update(strSql,"Table",ds);
				ds.Dispose();
				// On success, the page that opened this window is reloaded and this window closes.
				Response.Write("<script>alert(\"编辑成功！\");parent.window.opener.document.location.reload();parent.window.close();</script>");
			}
		}
	}
}
