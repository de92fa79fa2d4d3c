/*
 * Exercises log reading end to end in a fresh temp folder per test. Append writes CRLF-ended lines
 * with a BOM only on a new file, and Shown runs the form's tick handler directly. Read drains a
 * FileCheck2 on its own, and the last test drives mesbuffer alone.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PSO2yomi;
using Xunit;

public class LogTests
{
    // a new Documents folder, and the log folder that the default settings name in it
    internal static string NewDocs(out string logDir)
    {
        // A new GUID name keeps tests from sharing settings or logs.
        string docs = Path.Combine(Path.GetTempPath(), "clr" + Guid.NewGuid().ToString("N"));
        appdata ad = new appdata();
        // Built the same way as mainform's logDir. Backslashes become '/', which Windows also
        // accepts, so the path works with either separator.
        logDir = (docs + ad.BaseDir2 + ad.LogDir2).Replace('\\', '/');
        return docs;
    }

    internal static void Append(string file, Encoding ed, params string[] lines)
    {
        // The preamble is written only when the file is new, so appending again adds no second BOM
        // in the middle of the file.
        bool bom = !File.Exists(file);
        using (FileStream fs = new FileStream(file, FileMode.Append))
        {
            if (bom) { byte[] p = ed.GetPreamble(); fs.Write(p, 0, p.Length); }
            byte[] b = ed.GetBytes(string.Join("", lines.Select(l => l + "\r\n")));
            fs.Write(b, 0, b.Length);
        }
    }

    internal static string[] Shown(mainform form, int ticks)
    {
        // Calls the handler directly, so the test needs no message loop; ticks sets how many polls
        // to run.
        for (int i = 0; i < ticks; i++) form.timer1_Tick(null, EventArgs.Empty);
        ListBox list = (ListBox)form.Controls.Find("messageList", true)[0];
        return list.Items.Cast<string>().ToArray();
    }

    [Fact]
    public void NewMessagesAreShownOnceAndWhole()
    {
        string logDir, docs = NewDocs(out logDir);
        Directory.CreateDirectory(logDir);
        string log = Path.Combine(logDir, "ChatLog20261213_00.txt");
        // Written before the form starts, and expected not to appear.
        Append(log, Encoding.Unicode, "10:00\t1\tPUBLIC\t100\tOld\tbefore start");
        using (mainform form = new mainform(docs, docs))
        {
            // 'second' has no tabs and is expected to join the message before it. The repeat in
            // the next Append is expected to be filtered out.
            Append(log, Encoding.Unicode, "10:01\t2\tPUBLIC\t100\tAki\thello", "10:02\t3\tPARTY\t200\tBeni\tfirst", "second");
            Append(log, Encoding.Unicode, "10:02\t3\tPARTY\t200\tBeni\tfirst", "second");
            Assert.Equal(new[] { "10:01\t2\tPUBLIC\t100\tAki\thello", "10:02\t3\tPARTY\t200\tBeni\tfirstsecond" }, Shown(form, 5));
        }
    }

    [Fact]
    public void SettingsAreKeptAcrossStarts()
    {
        string logDir, docs = NewDocs(out logDir);
        Directory.CreateDirectory(docs);
        mainform first = new mainform(docs, docs);
        first.Show();
        first.Location = new Point(120, 80);
        first.Size = new Size(400, 250);
        // Close raises FormClosing, which saves appdata.xml into docs, the settings folder here.
        first.Close();
        appdata ad = mainform.LoadSettings(Path.Combine(docs, "appdata.xml"));
        Assert.Equal(new[] { 120, 80, 400, 250, 0 }, new[] { ad.WindPosX, ad.WindPosY, ad.WindWidth, ad.WindHeight, ad.WindMode });
        using (mainform second = new mainform(docs, docs))
        {
            second.Show();
            Assert.Equal(new Rectangle(120, 80, 400, 250), second.Bounds);
        }
    }

    [Fact]
    public void LogIsLookedForAgainWhileMissingAndReadFromItsStart()
    {
        string logDir, docs = NewDocs(out logDir);
        using (mainform form = new mainform(docs, docs))
        {
            // There is no log folder yet, so nothing is read.
            Assert.Empty(Shown(form, 1));
            Directory.CreateDirectory(logDir);
            Append(Path.Combine(logDir, "ChatLog20261213_00.txt"), Encoding.Unicode, "10:00\t1\tPUBLIC\t100\tAki\tone", "10:01\t2\tPUBLIC\t100\tAki\ttwo");
            Assert.Equal(new[] { "10:00\t1\tPUBLIC\t100\tAki\tone", "10:01\t2\tPUBLIC\t100\tAki\ttwo" }, Shown(form, 4));
        }
    }

    static string[] Read(FileCheck2 fc, int checks)
    {
        // Runs Check the given number of times, then drains GetText until it returns an empty
        // string.
        for (int i = 0; i < checks; i++) fc.Check();
        string s;
        System.Collections.Generic.List<string> got = new System.Collections.Generic.List<string>();
        while ((s = fc.GetText()) != "") got.Add(s);
        return got.ToArray();
    }

    [Fact]
    public void FileCheckRules()
    {
        string logDir, dir = NewDocs(out logDir);
        Directory.CreateDirectory(dir);

        // mode 0 in shift_jis: the first line keeps a tab, continuation lines join it
        string sjis = Path.Combine(dir, "sjis.txt");
        Encoding ed = Encoding.GetEncoding("shift_jis");
        Append(sjis, ed, "old\tline");
        // The line written before construction is not expected back from this reader.
        FileCheck2 fc = new FileCheck2(sjis, 1, 0);
        fc.SetEncord("shift_jis");
        Append(sjis, ed, "a\tこんにちは", "続き", "b\tさようなら");
        Assert.Equal(new[] { "a\tこんにちは\t続き", "b\tさようなら\t" }, Read(fc, 2));

        // mode 0 in the default UTF-16: the next message starts on a whole character
        string u16 = Path.Combine(dir, "u16.txt");
        Append(u16, Encoding.Unicode, "old\tline");
        FileCheck2 fc16 = new FileCheck2(u16, 1, 0);
        Append(u16, Encoding.Unicode, "a\tone", "b\ttwo");
        Assert.Equal(new[] { "a\tone\t", "b\ttwo\t" }, Read(fc16, 2));

        // reset rereads from the start; a missing file is reported by Check and by reset
        Assert.True(fc.reset(sjis, 1, 0));
        Assert.Equal("old\tline\t", Read(fc, 1).Single());
        string missing = Path.Combine(dir, "none.txt");
        // After a failed reset, Check reports the file missing and no text comes back.
        Assert.False(fc.reset(missing, 1, 1));
        Assert.True(fc.Check());
        Assert.Empty(Read(fc, 0));
    }

    [Fact]
    public void LoweringMaxDropsTheOldest()
    {
        mesbuffer mb = new mesbuffer();
        mb.Max = 3;
        Assert.True(mb.Stack("a") && mb.Stack("b") && mb.Stack("c"));
        Assert.False(mb.Stack("a"));
        // Shrinking Max to 1 keeps only the newest message, c, so c is still a repeat and b counts
        // as new again.
        mb.Max = 1;
        Assert.False(mb.Stack("c"));
        Assert.True(mb.Stack("b"));
    }
}
