/*
 * Works the FAQ admin pages. Questions.aspx saves a new question with its HtmlEditor1 answer, or
 * edits the question chosen by questionid. QuestList.aspx lists the questions and deletes one
 * through a grid postback.
 */
using Xunit;

namespace PelroRa.Tests;

[Collection("site")]
public class FaqTests(Site site)
{
	[Fact]
	public void QuestionsAreAddedEditedListedAndDeleted()
	{
		var admin = new Browser(site);
		admin.Get("Content/Questions.aspx");
		admin.Post(("txQuestions", "如何申请施工许可？"), ("HtmlEditor1", "<p>到窗口递交材料</p>"), ("btnOK", "保存"));
		Assert.Contains("alert(\"编辑成功！\")", admin.Html);
		admin.Get("Content/Questions.aspx");
		admin.Post(("txQuestions", "竣工验收要多久？"), ("HtmlEditor1", "十个工作日"), ("btnOK", "保存"));
		// The page does not show the new id, so it is looked up by the question's text.
		string id = site.Sql("DB", "select QuestionID from Questions where Questions='如何申请施工许可？'");

		admin.Get("Content/Questions.aspx?questionid=" + id);
		Assert.Contains("value=\"如何申请施工许可？\"", admin.Html);
		// No answer is given here, so Post resends the answer field as the edit page filled it,
		// and the check below shows the answer kept.
		admin.Post(("txQuestions", "怎样申请施工许可？"), ("btnOK", "保存"));
		// sqlite3 joins the columns with "|".
		Assert.Equal("怎样申请施工许可？|<p>到窗口递交材料</p>", site.Sql("DB", "select Questions, Answer from Questions where QuestionID=" + id));

		admin.Get("Content/QuestList.aspx");
		Assert.Contains("怎样申请施工许可？", admin.Html);
		Assert.Contains("return confirm(", admin.Html);
		// The confirm prompt runs only in a real browser; here the row's delete link is posted
		// back straight away.
		admin.PostBackInRow("怎样申请施工许可？", "删除");
		Assert.DoesNotContain("怎样申请施工许可？", admin.Html);
		Assert.Contains("竣工验收要多久？", admin.Html);
		Assert.Equal("0", site.Sql("DB", "select count(*) from Questions where QuestionID=" + id));
	}

	[Fact]
	public void AnEmptyQuestionOrAnswerIsRefused()
	{
		var admin = new Browser(site);
		admin.Get("Content/Questions.aspx");
		// A single space counts as no question.
		admin.Post(("txQuestions", " "), ("HtmlEditor1", "答"), ("btnOK", "保存"));
		Assert.Contains("alert(\"请输入问题\")", admin.Html);
		admin.Post(("txQuestions", "没有解答的问题"), ("HtmlEditor1", ""), ("btnOK", "保存"));
		Assert.Contains("alert(\"请输入解答内容\")", admin.Html);
		// A refused save leaves no row.
		Assert.Equal("0", site.Sql("DB", "select count(*) from Questions where Questions='没有解答的问题'"));
	}
}
