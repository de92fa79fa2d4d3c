/*
 * Checks the SC tab. Texts typed on the first and last of five pages come back after a restart,
 * Mono-style line breaks included, and paging stops at both ends.
 */
using System.IO;
using System.Windows.Forms;
using PSO2yomi;
using Xunit;

public class ShortcutTests
{
    static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    static void ShowTexts(mainform form, int pageUps)
    {
        form.Show();
        Find<TabControl>(form, "tabControl1").SelectedIndex = 1;
        // The clicks go through the real button handlers and count from the current page.
        for (int i = 0; i < pageUps; i++) Find<Button>(form, "pageUpButton").PerformClick();
    }

    [Fact]
    public void TextsOnFirstAndLastPageAreKeptAcrossStarts()
    {
        string logDir, dir = LogTests.NewDocs(out logDir);
        Directory.CreateDirectory(dir);
        mainform first = new mainform(dir, dir);
        ShowTexts(first, 0);
        Find<TextBox>(first, "scBox0").Text = "page0";
        // Four clicks from page 0 reach page 4, the last page.
        ShowTexts(first, 4);
        Find<TextBox>(first, "scBox1").Text = "page4 box2";
        // a line break typed under Mono comes as \n
        Find<TextBox>(first, "scBox9").Text = "two\nlines";
        first.Close();

        using (mainform second = new mainform(dir, dir))
        {
            ShowTexts(second, 0);
            Assert.Equal("page0", Find<TextBox>(second, "scBox0").Text);
            ShowTexts(second, 4);
            Assert.Equal("page4 box2", Find<TextBox>(second, "scBox1").Text);
            // TextChanged stored the text with \r\n, so it reloads as two lines.
            Assert.Equal(new[] { "two", "lines" }, Find<TextBox>(second, "scBox9").Lines);
        }
    }

    [Fact]
    public void PagingStopsAtTheFirstAndLastPage()
    {
        ExtraSC sc = new ExtraSC();
        for (int i = 0; i < 10; i++) sc.AddTBox(i, new TextBox());
        sc.PageDown();
        // PageDown on page 0 stays there, and five PageUps stop at 4.
        Assert.Equal(0, sc.NowPage);
        for (int i = 0; i < 5; i++) sc.PageUp();
        Assert.Equal(4, sc.NowPage);
    }
}
