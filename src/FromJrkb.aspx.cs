/*
 * Builds one HTML string, neiRong, from two reads of a view named v_jrkb, for the page markup to
 * output. On the first request only, Page_Load stores the virtual path and calls BindData.
 * BindData appends one table per row from the DBxmjj read, with its layout chosen by kbType, then
 * one title-and-body table per row from the DB read. OnInit must attach Page_Load to Load for any
 * of this to run.
 */
using System;
using System.Web;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace PelroRa
{
    public class FromJrkb : PelroRa.ContentBaseClass
    {
        /// <summary>
        /// Set in Page_Load before the postback check, so it is refreshed on every request.
        /// </summary>
        protected string virtualPath = "";
        protected int Click = 0;
        protected string From = "";
        protected string Time = "";
        protected string biaoTi = "";
        /// <summary>
        /// Starts empty on every request and is filled only on the first request, so a postback
        /// renders no content.
        /// </summary>
        protected string neiRong = "";
        protected System.Web.UI.WebControls.Label LMessage;

        protected string siteName = "";

        /// <summary>
        /// 权限 
        /// </summary>
        /// <param name="typecode">对应的权限代码</param>
        /// <returns>返回类型true 或者false</returns>
        bool CheckViewRight(string typecode)
        {
            // Stays false unless some code grants VIEW; an empty typecode splits into one empty
            // entry, so GetUserRight is still called once, with "".
            bool result = false;
            string[] arrtype = typecode.Split(new char[] { ',' });
            foreach (string type in arrtype)
            {
                // Stops at the first code that grants VIEW; for "A,B,C" where only B grants it, A
                // and B are checked and C never is.
                if (GetUserRight(type, "VIEW"))
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        private void Page_Load(object sender, System.EventArgs e)
        {
            virtualPath = BLWebControl.BLFunction.GetVirtualPath();
            if (!Page.IsPostBack)
            {
                BindData();
            
            }
        }
        /// <summary>
        /// Returns a copy ordered by the "ord" column; the caller's table is left in its original
        /// order.
        /// </summary>
        private DataTable SortTable(DataTable dataTable1)
        {

            // An empty filter selects every row, and the sort string orders them by ord ascending.
            DataRow[] dr = dataTable1.Select("", "ord asc");

            // Clone copies the columns and constraints but no rows, so the imported rows are the
            // only data in the new table.
            DataTable dt_new = dataTable1.Clone();
            dt_new.Clear();
            //通过循环实现I将排序好的数据重新导入新表
            foreach (DataRow r in dr)
            {
                dt_new.ImportRow(r);
            }


            return dt_new;
        }


        private void BindData()
        {

            // Rows arrive ordered by kbrq, so entries appear in that order; the second query below
            // has no ORDER BY.
            DataSet ds = DBxmjj.ExeSqlForDataSet("select * from v_jrkb order by kbrq", "v_jrkb");//今日开标
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Rows.Count;i++)
                {
                    // An exact, case-sensitive match; any other value, including DBNull (which
                    // ToString turns into ""), takes the shorter layout below.
                    if (ds.Tables[0].Rows[i]["kbType"].ToString() == "zb")
                    {
                        neiRong += "<table width=\"98%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"margin:5px;\"><tr><td align=\"center\" >";
                        neiRong += ds.Tables[0].Rows[i]["bdbm"].ToString();
                        neiRong += "</td></tr>";
                        neiRong += "<tr><td align=\"left\">项目名称：";
                        neiRong += ds.Tables[0].Rows[i]["xmmc"].ToString();
                        neiRong += "</td></tr>";
                        neiRong += "<tr><td align=\"left\">建设单位：";
                        neiRong += ds.Tables[0].Rows[i]["jsdw"].ToString();
                        neiRong += "</td></tr>";
                        neiRong += "<tr><td align=\"left\">开标日期：";
                        // Parse uses the current culture and throws if kbrq is not date text,
                        // ending the request. With the "yyy" format, the year 2024 prints as
                        // "2024".
                        neiRong += System.DateTime.Parse(ds.Tables[0].Rows[i]["kbrq"].ToString()).ToString("yyy-MM-dd");
                        neiRong += "</td></tr>";
                        neiRong += "</td></tr>";
                        neiRong += "<tr><td align=\"left\">开标时间：";
                        neiRong += ds.Tables[0].Rows[i]["kbsj"].ToString();
                        neiRong += "&nbsp;&nbsp;开标室：";
                        neiRong += ds.Tables[0].Rows[i]["kbs"].ToString();
                        neiRong += "</td></tr>";
                        neiRong += "<tr><td><hr  style=\"height:1px\"></td></tr></table>";

                    }
                    else
                    {
                        // This layout leaves out bdbm and jsdw and left-aligns the project name
                        // instead of centring a header.
                        neiRong += "<table width=\"98%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"margin:5px;\"><tr><td align=\"left\" >";
                        neiRong += "项目名称："+ds.Tables[0].Rows[i]["xmmc"].ToString();
                        neiRong += "</td></tr>" +
                            "<tr><td>开标日期：" + System.DateTime.Parse(ds.Tables[0].Rows[i]["kbrq"].ToString()).ToString("yyy-MM-dd");
                        neiRong += "</td></tr><tr><td align=\"left\"  style=\"line-height:105%\">";


                        neiRong += "开标时间：" +
                            ds.Tables[0].Rows[i]["kbsj"].ToString() + "&nbsp;&nbsp;&nbsp;&nbsp;" +
                            "开标室：" + ds.Tables[0].Rows[i]["kbs"].ToString();
                        neiRong += "</td></tr>";
                        neiRong += "<tr><td><hr  style=\"height:1px\"></td></tr></table>";
                    }

                }
            }
            // Read through DB rather than DBxmjj and expects different columns (info_biaoti,
            // info_neirong), so its rows are appended after all the rows above.
            DataSet ds2 = DB.ExeSqlForDataSet("select * from v_jrkb", "v_jrkb");//今日开标
            if (ds2.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds2.Tables[0].Rows.Count;i++ )
                {
                    neiRong += "<table width=\"98%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\" style=\"margin:5px;\"><tr><td align=\"center\" >";
                    neiRong += ds2.Tables[0].Rows[i]["info_biaoti"].ToString();
                    neiRong += "</td></tr><tr><td align=\"left\"  style=\"line-height:105%\">";
                    // Spaces become &nbsp; before FormatString runs, so runs of spaces still show
                    // in the browser. The text is written into the HTML as it stands.
                    neiRong += BLWebControl.BLFunction2.FormatString(ds2.Tables[0].Rows[i]["info_neirong"].ToString().Replace(" ", "&nbsp;"));
                    neiRong += "</td></tr>";
                    neiRong += "<tr><td><hr  style=\"height:1px\"></td></tr></table>";
                }
            }
        }

        #region Web 窗体设计器生成的代码
        /// <summary>
        /// InitializeComponent attaches Page_Load to the Load event; without it BindData never runs
        /// and the page shows no content.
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
