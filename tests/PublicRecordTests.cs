/*
 * Checks the public record pages on the running site: permit, supervision, acceptance, maintenance
 * and enterprise lists with their search and detail pages, the box of the seven latest
 * acceptances, and the bid openings page. Rows go straight into DBxmjj, DBCorp or DB with
 * Site.Sql. The HTML is read back, mostly by substring and by the order in which texts appear.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace PelroRa.Tests;

/// <summary>Permits, supervision, acceptance, greening and enterprises: list, search, detail; the latest-seven box; today's bid openings.</summary>
[Collection("site")]
public class PublicRecordTests(Site site)
{
	/// <summary>
	/// Splits the HTML into its &lt;tr&gt;…&lt;/tr&gt; runs; the shortest match with Singleline
	/// keeps rows that span lines apart.
	/// </summary>
	static string[] Rows(string html) => Regex.Matches(html, "<tr.*?</tr>", RegexOptions.Singleline).Select(m => m.Value).ToArray();

	/// <summary>
	/// Each case gives the list page, the detail page, the database, an insert template and the
	/// text that the detail page must show. The template takes {0} as the id, {1} as the name and
	/// {2} as the last digit of the date.
	/// </summary>
	[Theory]
	[InlineData("Content_SgxkList", "Content_Sgxk", "DBxmjj", "v_web_Sgxk (id, ProName, Jsdw, Start, EndDT, rq) values ({0}, '{1}', '建设单位{0}', '2019-03-05', '2020-06-30', '2020-01-0{2}')", "2019年3月5日")]
	[InlineData("Content_ZljdList", "Content_Zljd", "DBxmjj", "v_web_Zljd (id, ProName, Jsdw, Start, rq) values ({0}, '{1}', '建设单位{0}', '2019-03-05', '2020-01-0{2}')", "2019年3月5日")]
	[InlineData("Content_JgysList", "Content_Jgys", "DBxmjj", "v_web_Jgys (id, ProName, Jsdw, Lhkgrq, Lhjgrq, rq) values ({0}, '{1}', '建设单位{0}', '2019-03-05', '2020-06-30', '2020-01-0{2}')", "2020年6月30日")]
	[InlineData("Content_YhglList", "Content_Yhgl", "DBxmjj", "v_web_Yhgl (id, ProName, Yhdw, Kssj, Jssj, rq) values ({0}, '{1}', '养护单位{0}', '2019-03-05', '2020-06-30', '2020-01-0{2}')", "2019年3月5日")]
	[InlineData("Content_QyList", "Content_Qy", "DBCorp", "v_web_yxcbs (id, qymc, frxm, lxdh) values ({0}, '{1}', '法人{0}', '2019-03-05')", "2019-03-05")]
	public void ListsSearchAndShowDetails(string list, string detail, string db, string insert, string shown)
	{
		// Two rows: id 501 with day 1 and id 502 with day 2.
		site.Sql(db, string.Format("insert into " + insert, 501, "滨江花园一期", 1) + ";" + string.Format("insert into " + insert, 502, "滨江花园二期", 2));
		var visitor = new Browser(site);
		visitor.Get($"Content/{list}.aspx");
		Assert.Contains($"<a href=\"{detail}.aspx?Id=501\" target=\"_blank\">滨江花园一期</a>", visitor.Html);
		Assert.Contains("滨江花园二期", visitor.Html);
		// The number column appears only when LevelCode is given, as checked further down.
		Assert.DoesNotContain("<td>编号</td>", visitor.Html);
		visitor.Post(("TB_info_Product", "二期"), ("IB_Submit.x", "1"), ("IB_Submit.y", "1"));
		Assert.Contains("滨江花园二期", visitor.Html);
		Assert.DoesNotContain("滨江花园一期", visitor.Html);
		visitor.Post(("TB_info_Product", "没有这个项目"), ("IB_Submit.x", "1"), ("IB_Submit.y", "1"));
		Assert.DoesNotContain("滨江花园", visitor.Html);
		Assert.Contains("<td>编号</td>", visitor.Get($"Content/{list}.aspx?LevelCode=1"));

		visitor.Get($"Content/{detail}.aspx?Id=502");
		Assert.Contains("<td>滨江花园二期</td>", visitor.Html);
		Assert.Contains(shown, visitor.Html);
		// An unknown id shows no project.
		Assert.DoesNotContain("滨江花园", visitor.Get($"Content/{detail}.aspx?Id=999"));
	}

	[Fact]
	public void PermitsAreListedNewestFirst()
	{
		site.Sql("DBxmjj", "insert into v_web_Sgxk (id, ProName, Start, EndDT, rq) values (511, '旧厂房改造', '2018-01-01', '2018-02-01', '2018-01-01'), (512, '新厂房改造', '2018-01-01', '2018-02-01', '2018-05-01')");
		string html = new Browser(site).Get("Content/Content_SgxkList.aspx");
		Assert.True(html.IndexOf("新厂房改造") < html.IndexOf("旧厂房改造"));
	}

	[Fact]
	public void TheLatestSevenLinkToTheirDetailsAndMarkToday()
	{
		// Eight rows with ids 521 to 528, dated from today back to seven days ago.
		for (int i = 0; i < 8; i++)
			site.Sql("DBxmjj", $"insert into v_web_Jgys (id, ProName, rq) values ({521 + i}, '验收项目{i}', '{DateTime.Today.AddDays(-i):yyyy-MM-dd}')");
		var rows = Rows(new Browser(site).Get("Content/Conte_XT.aspx?Type=jgys"));
		// Only seven appear, newest first: row 0 is id 521, dated today and marked 今日, and the
		// eighth row is not shown.
		Assert.Equal(7, rows.Length);
		Assert.Contains("<a href='Content_Jgys.aspx?Id=521' target=\"_blank\">验收项目0</a>", rows[0]);
		Assert.Contains("<span>已验收</span> <b>今日</b>", rows[0]);
		Assert.DoesNotContain("今日", rows[1]);
		Assert.Contains("验收项目6", rows[6]);

		// A Type other than jgys shows permits, so the links lead to Content_Sgxk.
		site.Sql("DBxmjj", "insert into v_web_Sgxk (id, ProName, Start, EndDT, rq) values (531, '默认许可项目', '2018-01-01', '2018-02-01', '2018-01-01')");
		Assert.Contains("Content_Sgxk.aspx?Id=", new Browser(site).Get("Content/Conte_XT.aspx?Type=other"));
	}

	[Fact]
	public void TodaysBidOpeningsComeBeforeTheBulletins()
	{
		// One opening has kbType zb and one has an empty type. The date of the first has a time
		// part.
		site.Sql("DBxmjj", "insert into v_jrkb (kbType, bdbm, xmmc, jsdw, kbrq, kbsj, kbs) values ('zb', 'ZB-01标段', '学校扩建', '教育局', '2026-03-02 00:00:00', '09:30', '第一开标室'), ('', 'XX', '道路维修', '交通局', '2026-03-01', '14:00', '第二开标室')");
		site.Sql("DB", "insert into v_jrkb (info_biaoti, info_neirong) values ('开标须知', '请携带  证件\n准时到场')");
		string html = new Browser(site).Get("Content/FromJrkb.aspx");
		// The zb opening shows its construction unit and its date without the time.
		Assert.Contains("ZB-01标段</td></tr><tr><td align=\"left\">项目名称：学校扩建</td></tr><tr><td align=\"left\">建设单位：教育局</td></tr><tr><td align=\"left\">开标日期：2026-03-02", html);
		Assert.Contains("项目名称：道路维修</td></tr><tr><td>开标日期：2026-03-01", html);
		// The opening of the other type leaves out its construction unit.
		Assert.DoesNotContain("交通局", html);
		// The two spaces become &nbsp;&nbsp; and the line break becomes <br>.
		Assert.Contains("请携带&nbsp;&nbsp;证件<br>准时到场", html);
		Assert.True(html.IndexOf("道路维修") < html.IndexOf("开标须知"));
	}
}
