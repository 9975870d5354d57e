/*
 * Fills a form about two people from one row of the Hyyy table, chosen by the CONTENTID query
 * string parameter. Page_Load reads the id into HyyyId on every request. It calls BindData only on
 * the first request and only when an id is present, so postbacks do not overwrite the controls
 * with database values. BindData maps each column onto a text box, radio button or drop-down list.
 * The columns ending in 2 feed the controls ending in 2.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLWebControl;
using Lion.Data.Library.HtmlEditor;
using System.Data.SqlClient;
using System.Web.SessionState;

/// <summary>
/// ContentListRsdh 全部代理合同会员端参与方登记
/// </summary>
namespace PelroRa
{
    public class ContentJh : ContentBaseClass
    {
        protected System.Web.UI.WebControls.RadioButton rbSfbds;
        protected System.Web.UI.WebControls.TextBox txtXm;
        protected System.Web.UI.WebControls.TextBox txtSfz;
        protected System.Web.UI.WebControls.TextBox txtCzdz;
        protected System.Web.UI.WebControls.TextBox txtLxdh;
        protected System.Web.UI.WebControls.TextBox txtSf;
        protected System.Web.UI.WebControls.TextBox txtDq;
        protected System.Web.UI.WebControls.TextBox txtPcs;
        protected System.Web.UI.WebControls.TextBox txtXm2;
        protected System.Web.UI.WebControls.TextBox txtSfz2;
        protected System.Web.UI.WebControls.TextBox txtCzdz2;
        protected System.Web.UI.WebControls.TextBox txtLxdh2;
        protected System.Web.UI.WebControls.TextBox txtSf2;
        protected System.Web.UI.WebControls.TextBox txtDq2;
        protected System.Web.UI.WebControls.TextBox txtPcs2;
        protected System.Web.UI.WebControls.RadioButton rbSfbds2;
        protected System.Web.UI.WebControls.RadioButton rbSfbdf2;
        protected System.Web.UI.WebControls.DropDownList drHyzk;
        protected System.Web.UI.WebControls.DropDownList drHyzk2;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.WebControls.Button btnOk;
        protected RadioButton rbSfbdf;
        private void Page_Load(object sender, System.EventArgs e)
        {
            // The id is read before the IsPostBack test, so HyyyId is set on every request,
            // including postbacks.
            HyyyId = BLFunction2.NullStringToEmpty(Request.QueryString["CONTENTID"]);

            if (!this.Page.IsPostBack && HyyyId != "")
                BindData(HyyyId);
        }

        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: 该调用是 ASP.NET Web 窗体设计器所必需的。
            //
            InitializeComponent();
            base.OnInit(e);
        }
		
        ///		设计器支持所需的方法 - 不要使用代码编辑器
        ///		修改此方法的内容。
        private void InitializeComponent()
        {
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.Load += new System.EventHandler(this.Page_Load);

        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The form is filled only when the query returns exactly one row. With no row, or with
        /// duplicate ids, the controls keep whatever they already held.
        /// </summary>
        private void BindData(string HyyyId)
        {
            string sql = string.Format("select * from Hyyy where id='{0}'", HyyyId.Replace("'", "''"));
            DataSet ds = DB.ExeSqlForDataSet(sql, "Table");

            if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count == 1)
            {
                //代理人
                rbSfbds.Checked = ds.Tables[0].Rows[0]["Sfbzhj"].ToString() == "1";
                rbSfbdf.Checked = ds.Tables[0].Rows[0]["Sfbzhj"].ToString() == "0";

                txtXm.Text = ds.Tables[0].Rows[0]["Xm"].ToString();
                txtSfz.Text = ds.Tables[0].Rows[0]["Sfzh"].ToString();

                // Csrq is parsed once for each part, and the parts are written without zero
                // padding, so month 3 and day 7 appear as 3 and 7. A NULL Csrq becomes "", which
                // DateTime.Parse rejects with a FormatException, and that stops the rest of the
                // bind. Parsing follows the server's current culture.
                txtYear.Text = DateTime.Parse(ds.Tables[0].Rows[0]["Csrq"].ToString()).Year.ToString();
                txtMonth.Text = DateTime.Parse(ds.Tables[0].Rows[0]["Csrq"].ToString()).Month.ToString();
                txtDay.Text = DateTime.Parse(ds.Tables[0].Rows[0]["Csrq"].ToString()).Day.ToString();

                txtCzdz.Text = ds.Tables[0].Rows[0]["Czdz"].ToString();
                // If the stored Hyzk is not one of the list's item values, the DropDownList
                // rejects the selection with an exception.
                drHyzk.SelectedValue = ds.Tables[0].Rows[0]["Hyzk"].ToString();

                txtLxdh.Text = ds.Tables[0].Rows[0]["Lxdh"].ToString();
                txtSf.Text = ds.Tables[0].Rows[0]["Sf"].ToString();
                txtDq.Text = ds.Tables[0].Rows[0]["Dq"].ToString();
                txtPcs.Text = ds.Tables[0].Rows[0]["Pcs"].ToString();
                ////（被）委托人
                rbSfbds2.Checked = ds.Tables[0].Rows[0]["Sfbzhj2"].ToString() == "1";
                rbSfbdf2.Checked = ds.Tables[0].Rows[0]["Sfbzhj2"].ToString() == "0";

                txtXm2.Text = ds.Tables[0].Rows[0]["Xm2"].ToString();
                txtSfz2.Text = ds.Tables[0].Rows[0]["Sfzh2"].ToString();

                txtYear2.Text = DateTime.Parse(ds.Tables[0].Rows[0]["Csrq2"].ToString()).Year.ToString();
                txtMonth2.Text = DateTime.Parse(ds.Tables[0].Rows[0]["Csrq2"].ToString()).Month.ToString();
                txtDay2.Text = DateTime.Parse(ds.Tables[0].Rows[0]["Csrq2"].ToString()).Day.ToString();

                txtCzdz2.Text = ds.Tables[0].Rows[0]["Czdz2"].ToString();
                drHyzk2.SelectedValue = ds.Tables[0].Rows[0]["Hyzk2"].ToString();

                txtLxdh2.Text = ds.Tables[0].Rows[0]["Lxdh2"].ToString();
                txtSf2.Text = ds.Tables[0].Rows[0]["Sf2"].ToString();
                txtDq2.Text = ds.Tables[0].Rows[0]["Dq2"].ToString();
                txtPcs2.Text = ds.Tables[0].Rows[0]["Pcs2"].ToString();
            }
        }
        /// <summary>
        /// Separate year, month and day boxes for each person's birth date, filled in BindData from
        /// Csrq and Csrq2.
        /// </summary>
        protected TextBox txtYear;
        protected TextBox txtMonth;
        protected TextBox txtDay;
        protected TextBox txtYear2;
        protected TextBox txtMonth2;
        protected TextBox txtDay2;

        /// <summary>
        /// The CONTENTID value for the current request, reset on every Page_Load. It is empty when
        /// the parameter is missing.
        /// </summary>
        protected string HyyyId;


    }
}
