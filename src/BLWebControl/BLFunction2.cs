/*
 * Static helpers for Web Forms pages. They turn null or DBNull into empty strings, build SQL
 * where-clause fragments from search text boxes, fill list controls from a DataSet, and copy
 * values between a DataRow and child controls whose IDs carry a column name after the first
 * underscore. Each fragment starts with " and ", so callers append it to a where clause that
 * already holds a condition. SaveChildControlValuesToDR and PutValuesToControls both go through
 * ColumnOf, so they map the same controls to the same columns.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BLWebControl
{
	public class BLFunction2
	{
		/// <summary>
		/// 换行转为 &lt;br&gt;
		/// </summary>
		public static string FormatString(string value)
		{
			// "\r\n" is replaced first so that a CRLF pair becomes one <br> and leaves no stray \r
			// behind.
			return value.Replace("\r\n", "<br>").Replace("\n", "<br>");
		}

		public static string NullStringToEmpty(object value)
		{
			return value == null || value == DBNull.Value ? "" : value.ToString();
		}

		public static string CheckNullToEmpty(string value)
		{
			return value == null ? "" : value;
		}

		/// <summary>
		/// 查询条件：容器中每个非空的 TB_列名 文本框给出 " and 列名 like '%文本%'"
		/// </summary>
		public static string GetSearchClause(Control container)
		{
			string clause = "";
			foreach (Control control in container.Controls)
			{
				TextBox box = control as TextBox;
				// Only direct children are scanned. A box named TB_info_biaoti that holds "x" adds
				// " and info_biaoti like '%x%'".
				if (box == null || box.ID == null || !box.ID.StartsWith("TB_") || box.Text.Trim() == "")
					continue;
				// Single quotes in the text are doubled so the value stays inside the quoted
				// literal.
				clause += " and " + box.ID.Substring(3) + " like '%" + box.Text.Trim().Replace("'", "''") + "%'";
			}
			return clause;
		}

		/// <summary>
		/// 日期范围条件：能解析的起止日期给出 " and 列名 &gt;= 'yyyy-MM-dd'" 与 " and 列名 &lt;= 'yyyy-MM-dd'"
		/// </summary>
		public static string GetSearchClause(string column, TextBox dateFrom, TextBox dateTo)
		{
			string clause = "";
			DateTime date;
			// Empty or unparseable text adds no bound, so either end may stay open. The yyyy-MM-dd
			// format drops the time part.
			if (DateTime.TryParse(dateFrom.Text.Trim(), out date))
				clause += " and " + column + " >= '" + date.ToString("yyyy-MM-dd") + "'";
			if (DateTime.TryParse(dateTo.Text.Trim(), out date))
				clause += " and " + column + " <= '" + date.ToString("yyyy-MM-dd") + "'";
			return clause;
		}

		public static void LoadDropDownListItems(string sql, ListControl list, BLDataAccess db)
		{
			LoadDropDownListItemFromDS(list, db.ExeSqlForDataSet(sql, "Items"));
		}

		/// <summary>
		/// 第0列为显示文本，有第1列时为值；加在列表原有项之后
		/// </summary>
		public static void LoadDropDownListItemFromDS(ListControl list, DataSet ds)
		{
			DataTable table = ds.Tables[0];
			foreach (DataRow row in table.Rows)
			{
				string text = row[0].ToString();
				// When the table has only one column, the text also serves as the value.
				list.Items.Add(new ListItem(text, table.Columns.Count > 1 ? row[1].ToString() : text));
			}
		}

		/// <summary>
		/// 把名为 前缀_列名 的文本框、下拉框的值存入行中同名的列，空串存为 DBNull
		/// </summary>
		public static void SaveChildControlValuesToDR(Control parent, DataRow row)
		{
			foreach (Control control in parent.Controls)
			{
				string column = ColumnOf(control, row.Table);
				if (column == null)
					continue;
				// ColumnOf admits only TextBox or DropDownList, so the DropDownList cast in the
				// other branch always holds.
				string value = control is TextBox ? ((TextBox)control).Text : ((DropDownList)control).SelectedValue;
				// An empty string is stored as DBNull, not as "".
				row[column] = value == "" ? (object)DBNull.Value : value;
			}
		}

		/// <summary>
		/// 把第一行的值放进名为 前缀_列名 的文本框、下拉框
		/// </summary>
		public static void PutValuesToControls(DataSet ds, Control parent)
		{
			DataTable table = ds.Tables[0];
			if (table.Rows.Count == 0)
				return;
			foreach (Control control in parent.Controls)
			{
				string column = ColumnOf(control, table);
				if (column == null)
					continue;
				// A DBNull field reads as "" here.
				string value = table.Rows[0][column].ToString();
				if (control is TextBox)
					((TextBox)control).Text = value;
				else if (((DropDownList)control).Items.FindByValue(value) != null)
					((DropDownList)control).SelectedValue = value;
			}
		}

		private static string ColumnOf(Control control, DataTable table)
		{
			if (!(control is TextBox || control is DropDownList) || control.ID == null || control.ID.IndexOf('_') < 0)
				return null;
			// The column is everything after the first underscore, so TextBox_info_biaoti maps to
			// info_biaoti. That name must be a column of the table, otherwise the result is null.
			string column = control.ID.Substring(control.ID.IndexOf('_') + 1);
			return table.Columns.Contains(column) ? column : null;
		}
	}
}
