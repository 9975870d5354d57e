/*
 * Edits one Contents record through a form. Page_Load reads CONTENTID from the query string (empty
 * means a new record), checks edit rights, and on the first request fills the template, reviewer
 * and level lists, plus the controls, editor text and image when editing. Bt_Save_Click creates or
 * reloads the row, copies form values and computed columns into it, writes it back, then reloads
 * the opener and closes the window. Bt_Save_Click and Button1_Click share the same upload loop,
 * each filtered by CheckFileExt. The template list resets the link's onclick prompt, and the
 * link's click overwrites the editor with the chosen template.
 */
using System;
using System.Configuration;
using System.Data;         
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Drawing;
using SkySword;
using SkySword.Web.UI;
using System.Resources;
using System.ComponentModel;
using BLWebControl;    
using Lion.Data.Library.HtmlEditor;

namespace PelroRa
{
	/// <summary>
	/// Summary description for ContentEdit_SLgg.
	/// </summary>
	public class ContentEdit_SLgg : ContentBaseClass
	{
		/// <summary>
		/// 标题
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox_info_biaoti;
		/// <summary>
		/// 信息类别代码
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox_info_typecode;

		protected System.Web.UI.WebControls.Button Bt_Save;
		/// <summary>
		/// 来源
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox_info_from;
		/// <summary>
		/// 访问级别
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList_info_level;
		/// <summary>
		/// 信息排序顺序
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox_info_index;
		protected System.Web.UI.WebControls.DropDownList DDL_Temp;
		protected System.Web.UI.WebControls.TextBox TextBox_info_jiezhishijian;
		/// <summary>
		/// 信息栏目类别名称
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox_info_typename;
		/// <summary>
		/// 发布时间
		/// </summary>
		protected System.Web.UI.WebControls.TextBox TextBox_info_fabushijian;
		protected System.Web.UI.HtmlControls.HtmlInputFile inFile;
		/// <summary>
		/// 信息审核人
		/// </summary>
		protected System.Web.UI.WebControls.DropDownList DropDownList_info_admin;
		/// <summary>
		/// 信息内容类编辑器
		/// </summary>
		protected Lion.Data.Library.HtmlEditor.HtmlEditor HtmlEditor1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator1;
		protected System.Web.UI.WebControls.CompareValidator Comparevalidator2;
		protected System.Web.UI.WebControls.LinkButton LinkButton_useTemplate;
		protected System.Web.UI.WebControls.Button Button1;
		protected System.Web.UI.WebControls.CompareValidator CompareValidator2;
		protected System.Web.UI.WebControls.Image UploadImg;		

		/// <summary>
		/// Empty for a new record, otherwise the CONTENTID query value. Page_Load sets it on every
		/// request, and Load runs before postback click events, so Bt_Save_Click sees this
		/// request's value.
		/// </summary>
		private string contentID;
		protected System.Web.UI.WebControls.TextBox TextBox_info_zuozhe;
  
		public ContentEdit_SLgg()
		{


		}
   

		
 
		
		

		#region 点击 保存，发布按钮
		/// <summary>
		/// Without a title or editor text, it alerts and returns before any query runs.
		/// </summary>
		private void Bt_Save_Click(object sender, System.EventArgs e)
		{
			if(TextBox_info_biaoti.Text=="")
			{
                Response.Write("<script>alert(\"请输入信息标题！\");</script>");
				return;
			}
				if(HtmlEditor1.Text=="")
			      {
				     Response .Write  ("<script>alert(\"请输入新闻内容\");</script>");
				     return ;
			      }
		  
			  System.Data.DataSet ds=new DataSet();

			string strInfoType;

			   string   strSql; 
			//添加
			if (contentID == "")
			{
				// A 1=2 filter matches no rows, so the result is an empty table with the Contents
				// columns. The row added next becomes Rows[0] for every assignment below.
				strSql= "select * from Contents where 1=2";
				ds=DB.ExeSqlForDataSet(strSql,"Table");
				ds.Tables[0].Rows.Add(ds.Tables[0].NewRow());
				ds.Tables[0].Rows[0]["info_status"]=0;
				// A new record takes its type from the InfoType property. The edit path reads it
				// from the stored row, and the type is written back below, so an existing record
				// keeps its type.
				strInfoType=this.InfoType;
			}
			else
			{
				//修改
				strSql= "select * from Contents where ContentID = '"+SqlQuote(contentID)+"' ";
				ds=DB.ExeSqlForDataSet(strSql,"Table");
				strInfoType=ds.Tables[0].Rows[0]["infotype"].ToString();
			}

			  // This runs before the explicit assignments below, so for any column set both here
			  // and there, the later assignment is the one kept.
			  BLFunction2.SaveChildControlValuesToDR(this.TextBox_info_biaoti.Parent ,ds.Tables[0].Rows[0]);

			string  info_fabushijian=TextBox_info_fabushijian.Text;
 
			// An empty publish date falls back to today's short date string in the server culture;
			// the deadline below does the same.
			if(info_fabushijian==""||info_fabushijian==null)
				
				info_fabushijian =System.DateTime.Now.ToShortDateString();
			  string info_jiezhishijian=TextBox_info_jiezhishijian.Text;
			if(info_jiezhishijian==""||info_jiezhishijian==null)
				info_jiezhishijian =System.DateTime.Now.ToShortDateString();
			System.Data.DataSet oDataSet1 = DB.ExeSqlForDataSet("select typename from d_infotype where infoType='"+SqlQuote(strInfoType)+"' ","infoType");
			  
			string infoTypeName  = oDataSet1.Tables["infoType"].Rows[0]["typename"].ToString();
			oDataSet1.Dispose();
			
		   
			 
			//下载上传的图像文件
			System.Web.HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
			string newImageFile="";
			// Every posted file with a non-empty name is saved. When several arrive, each is
			// written and newImageFile ends with the last one's path.
			for(int i=0; i < files.Count;i++)
			{
				System.Web.HttpPostedFile hpf = files[i] ;
				string shortFileName=System.IO.Path.GetFileName( hpf.FileName );
				if(shortFileName!="")
				{
					string Extfilename=System.IO.Path.GetExtension(shortFileName);
				 
					// A rejected extension returns from the whole handler, so this click writes
					// nothing to the database; CheckFileExt has already written its alert.
					if (!CheckFileExt(Extfilename))  return; ;

  
					string path = System.Configuration.ConfigurationSettings.AppSettings["UploadPath"];
					System.DateTime  dtNow=System.DateTime.Now ;
					// The stored name is a yyyyMMddHHmmss timestamp followed by the byte length.
					// For example, a 2048-byte photo.jpg becomes the 14 timestamp digits, then
					// 2048, then .jpg, under the UploadPath setting.
					string strFileDate=dtNow.ToString("yyyyMMddHHmmss")+hpf.ContentLength .ToString() ;
 
 
					string filename=path+strFileDate+Extfilename   ;
					// MapPath gives SaveAs a physical path, while newImageFile keeps the unmapped
					// form for the database column.
					filename=System.Web.HttpContext.Current.Request.MapPath(filename);
					hpf.SaveAs(filename);
					newImageFile=path+strFileDate+Extfilename ;
				}
			}
		 
		 
			
			ds.Tables[0].Rows[0]["info_fabushijian"] = info_fabushijian ;
			ds.Tables[0].Rows[0]["info_jiezhishijian"] = info_jiezhishijian ;
			ds.Tables[0].Rows[0]["info_neirong"] = HtmlEditor1.Text ;
			ds.Tables[0].Rows[0]["info_updatetime"] =	System.DateTime.Now.ToShortDateString();
			ds.Tables[0].Rows[0]["infotype"] =	strInfoType;
			ds.Tables[0].Rows[0]["info_editor"] =this.SessionLoginName;
			// A fresh upload wins. Otherwise the current UploadImg URL is kept, which Page_Load
			// filled from the record or Button1_Click set after a preview upload.
			ds.Tables[0].Rows[0]["info_img"] = newImageFile!="" ? newImageFile : this.UploadImg.ImageUrl ;



			DB.Update(strSql,"Table",ds);
             

			ds.Dispose();
		

			// The script reloads the document of the window that opened this page's parent, then
			// closes that parent.
			Response.Write("<script>alert(\"数据提交成功！\");parent.window.opener.document.location.reload();parent.window.close();</script>");

 

			 

		}
		#endregion

		/// <summary>
		/// Doubles each single quote so a value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null yields an empty string.
		/// </summary>
		private static string SqlQuote(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		#region 判断能否允许发布该文件
		/// <summary>
		/// Matches the extension, with or without its dot, against the comma-separated UploadExt
		/// setting, trimmed and case-insensitive. Example: ".JPG" has its dot at 0, so Substring(1,
		/// 4-0-1) gives "JPG", which equals "jpg" from "gif, jpg" once both are trimmed and
		/// upper-cased. A miss writes an alert listing the allowed types. A missing or empty
		/// setting returns false with no alert, so no file passes.
		/// </summary>
		private bool CheckFileExt(string sFileExt)
		{

			string strExt = sFileExt ;
			if (strExt.IndexOf(".") >= 0 )
			{
				strExt = strExt.Substring (strExt.IndexOf(".") + 1 ,strExt.Length - strExt.IndexOf(".") -1 );
			}
 

			string strExtCollect = System.Configuration.ConfigurationSettings.AppSettings["UploadExt"];
	 
			if ( strExtCollect != null && strExtCollect != "" )
			{
				string[] sUploadExts = strExtCollect.Split(',');
				bool bCheck = false;
				for(int i=0 ; i < sUploadExts.Length; i++)
				{
					if (sUploadExts[i].Trim().ToUpper() == strExt.Trim().ToUpper())
					{
						bCheck = true;
						return true;
					}
				}
				if(!bCheck)
				{
					Response.Write("<script>alert('对不起，无法上传，目前支持的文件类型有：\""+strExtCollect+"\"。');</script>");
					return false;
				}
			}
			return false;
		}
		#endregion

		/// <summary>
		/// With no template, the onclick only alerts, so the postback still happens and the click
		/// handler does nothing. With a template, it asks for confirmation, and cancelling stops
		/// the postback.
		/// </summary>
		private void DDL_Temp_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string tempid = this.DDL_Temp.SelectedValue;
			if(tempid == "")
				this.LinkButton_useTemplate.Attributes.Add("onclick","javascript:window.alert('请选择一个模板！');");
			else
				this.LinkButton_useTemplate.Attributes.Add("onclick","javascript:return window.confirm('请妥善保存已输入内容，套用所选模板，将覆盖当前编辑的内容，确定这样做吗?');");
		}

		/// <summary>
		/// Replaces the editor text with the HTML-decoded templatecontent of the selected template;
		/// an empty selection leaves the editor unchanged.
		/// </summary>
		private void LinkButton_useTemplate_Click(object sender, System.EventArgs e)
		{
			string tempid = this.DDL_Temp.SelectedValue;
			System.Data.DataSet oDataSet=new DataSet();
			if (tempid != "")
			{
				string sql = "select templatecontent from template where templateid='"+SqlQuote(tempid)+"'";
				oDataSet = DB.ExeSqlForDataSet(sql,"Template");
				this.HtmlEditor1.Text=Server.HtmlDecode(oDataSet.Tables["Template"].Rows[0]["templatecontent"].ToString());
				oDataSet.Dispose();
			}
				
		}

		/// <summary>
		/// This runs on every request, postbacks included, so contentID and the rights check are in
		/// place before any click handler. List and record binding happen only on the first
		/// request, so postbacks keep the user's edits.
		/// </summary>
		private void Page_Load(object sender, System.EventArgs e)
		{

			   
			System.Data.DataSet oDataSet=new DataSet();
            
			//判断输入文章还是修改,是否是新增
			contentID = BLFunction2.NullStringToEmpty(this.Request.QueryString["CONTENTID"]);

			string strInfoType = string.Empty;

			
			if (contentID == "")
			{//新增
				// Response.End stops the request after the redirect script, so nothing below runs
				// for a user without rights.
				if (!GetUserRight("Edit"))
				{
					Response.Write("<script>alert(\"您没有此模块的编辑权限！\");location='../public/ErrorMsg.aspx';</script>");
					Response.End();
				}
				strInfoType=this.InfoType;
			}
			else
			{
                // Existing records are checked against the rights for their own stored info type,
                // not the page's InfoType.
                string sql = "select * from contents where contentid='" + SqlQuote(contentID) + "'";
                oDataSet = DB.ExeSqlForDataSet(sql, "contentinfo");
				strInfoType =oDataSet.Tables["contentinfo"].Rows[0]["infoType"].ToString();

				if (!GetUserRight(strInfoType,"Edit"))
				{
					Response.Write("<script>alert(\"您没有此模块的编辑权限！\");location='../public/ErrorMsg.aspx';</script>");
					Response.End();
				}
			}

		  
			

			if (!this.Page.IsPostBack)
			{
				         
				this.LinkButton_useTemplate.Attributes.Add("onclick","javascript:window.alert('请选择一个模板！');");

				System.Data.DataSet oDataSet1=new DataSet();
				string strSql="select templatename,templateid from template order by templateid asc";
				//绑定模版数据
				BLFunction2.LoadDropDownListItems(strSql,DDL_Temp,DB);

				// Reviewers are the login names whose roles hold right_verify=1 for this info
				// type.
				strSql="select loginName from UserInfo  where loginId in (select loginId from UserRoles as A,info_roleRights as B where A.RoleId=B.RoleId and infoType='" +SqlQuote(strInfoType)+"'and right_verify=1)"; 
				 //绑定审核人
				BLFunction2.LoadDropDownListItems(strSql,DropDownList_info_admin,DB);
				//绑定显示级别
				if (this.HasInfoLevel(strInfoType) == true)
				{
					// Levels are listed only when the info type has them; otherwise the level list
					// is hidden.
					strSql="select levelcode from d_levelcode where infoType = '"+SqlQuote(strInfoType)+"' order by levelcodeid";
					BLFunction2.LoadDropDownListItems(strSql,DropDownList_info_level,DB);
				}
				else
				{
					DropDownList_info_level.Visible = false;
				}

				if(contentID!="")
				{

					//绑定具体记录
					strSql="Select * from Contents where Contentid='"+SqlQuote(contentID)+"' ";
					oDataSet1=DB.ExeSqlForDataSet(strSql,"Table");
					BLFunction2.PutValuesToControls(oDataSet1,this.TextBox_info_biaoti.Parent);

					this.HtmlEditor1.Text=oDataSet1.Tables[0].Rows[0]["info_neirong"].ToString();
					this.UploadImg.ImageUrl=oDataSet1.Tables[0].Rows[0]["info_img"].ToString();
				}
				else
				{
					this.UploadImg.Visible=false;
				}
          
				//以下就是添加的时候名称代码
				if (Request["InfoType"]!="" && Request["InfoType"]!=null)
					{
					// Type code and name both get a trailing comma, e.g. InfoType 12 gives "12,"
					// and its typename followed by ",".
					TextBox_info_typecode.Text=Request["InfoType"]+",";
					TextBox_info_typename.Text=GetFieldValue ("typename","infotype",Request["InfoType"],"d_infotype")+",";
					}

			}
		}

		#region Web 窗体设计器生成的代码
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
		private void InitializeComponent()
		{    
			this.DDL_Temp.SelectedIndexChanged += new System.EventHandler(this.DDL_Temp_SelectedIndexChanged);
			this.LinkButton_useTemplate.Click += new System.EventHandler(this.LinkButton_useTemplate_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Bt_Save.Click += new System.EventHandler(this.Bt_Save_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		/// <summary>
		/// Saves uploads the same way as the save button but only shows the result in UploadImg,
		/// writing nothing to the database. If no file is posted, ImageUrl becomes empty, and
		/// Bt_Save_Click then stores that empty URL unless the save brings its own file.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{
			//下载上传的图像文件
			System.Web.HttpFileCollection files = System.Web.HttpContext.Current.Request.Files;
			string newImageFile="";
			for(int i=0; i < files.Count;i++)
			{
				System.Web.HttpPostedFile hpf = files[i] ;
				string shortFileName=System.IO.Path.GetFileName( hpf.FileName );
				if(shortFileName!="")
				{
					string Extfilename=System.IO.Path.GetExtension(shortFileName);
				 
					if (!CheckFileExt(Extfilename))  return; ;

					
					string path = System.Configuration.ConfigurationSettings.AppSettings["UploadPath"];
					System.DateTime  dtNow=System.DateTime.Now ;
					string strFileDate=dtNow.ToString("yyyyMMddHHmmss")+hpf.ContentLength .ToString() ;
 
 
					string filename=path+strFileDate+Extfilename   ;
					filename=System.Web.HttpContext.Current.Request.MapPath(filename);
					hpf.SaveAs(filename);
					newImageFile=path+strFileDate+Extfilename ;
				}
			}
			this.UploadImg.ImageUrl=newImageFile;
		}
	}

}
