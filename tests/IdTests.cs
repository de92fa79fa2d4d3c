/*
 * Checks how recorded lines are grouped by ID. Aki and Beni share ID 30 and Cho has ID 7, so the
 * ID list has two rows and Beni's line maps to user 0, slot 1. Names beyond the eighth are
 * dropped.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PSO2yomi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IdTests
{
    const string Aki = "10:00\t1\tPUBLIC\t30\tAki\thi";
    const string Cho = "10:01\t2\tPUBLIC\t7\tCho\tyo";
    const string Beni = "10:02\t3\tPARTY\t30\tBeni\tagain";

    static userclass Recorded()
    {
        userclass uc = new userclass();
        foreach (string line in new[] { Aki, Cho, Beni }) uc.record(line);
        return uc;
    }

    [Fact]
    public void IdListShowsOneRowPerIdReadInOrder()
    {
        string logDir, docs = LogTests.NewDocs(out logDir);
        // The folder exists but is empty when the form starts, so the log appended later is
        // expected to be found by a tick and read from its start.
        Directory.CreateDirectory(logDir);
        using (mainform main = new mainform(docs, docs))
        {
            main.Show();
            LogTests.Append(Path.Combine(logDir, "ChatLog20261213_00.txt"), Encoding.Unicode, Aki, Cho, Beni);
            LogTests.Shown(main, 6);
            ((Button)main.Controls.Find("idListButton", true)[0]).PerformClick();
            IdlistForm form = Application.OpenForms.OfType<IdlistForm>().Single();
            DataGridView grid = (DataGridView)form.Controls.Find("dataGridView1", true)[0];
            Assert.Equal(2, grid.Rows.Count);
            // As the expected values show, the columns are the first-seen time, the ID, the
            // message count and the first three name slots.
            Assert.Equal(new object[] { "10:00", 30, 2, "Aki", "Beni", null }, Row(grid, 0));
            Assert.Equal(new object[] { "10:01", 7, 1, "Cho", null, null }, Row(grid, 1));
            form.Close();
        }
    }

    static object[] Row(DataGridView grid, int r)
    {
        object[] v = new object[6];
        for (int c = 0; c < 6; c++) v[c] = grid.Rows[r].Cells[c].Value;
        return v;
    }

    [Fact]
    public void IdInfoShowsTheSenderOfAMessage()
    {
        userclass uc = Recorded();
        int slot;
        int idx = uc.find(Beni, out slot);
        Assert.Equal(new[] { 0, 1 }, new[] { idx, slot });
        // Colouring slot 1 checks that the window takes the colour of the slot passed in.
        uc.users[idx].UserData[1].Color = "#FF0000";
        idinfo form = new idinfo();
        form.setParam(uc.users[idx], idx, slot);
        Control id = form.Controls.Find("ID_button", true)[0];
        Assert.Equal("ID:30(6)", id.Text);
        Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), id.BackColor.ToArgb());
        ListBox names = (ListBox)form.Controls.Find("NameBox", true)[0];
        Assert.Equal(new[] { "Aki", "Beni" }, names.Items.Cast<string>());
    }

    [Fact]
    public void RecordingRules()
    {
        userclass uc = new userclass();
        uc.record("10:00\t1\tPUBLIC\t5\tN1\ttext");
        // N1 twice plus N2 to N9 makes ten lines for ID 5. N1 keeps a single slot, and N9 finds
        // none free.
        for (int i = 1; i <= 9; i++) uc.record("10:00\t1\tPUBLIC\t5\tN" + i + "\ttext");
        uc.record("10:00\t2\tSYSTEM\t\t\tnotice");
        uc.record("10:00\t3\tPUBLIC\tabc\tX\ttext");
        Assert.Single(uc.users);
        Assert.Equal(10, uc.users[0].Counter);
        Assert.Equal(Enumerable.Range(1, 8).Select(i => "N" + i), uc.users[0].UserData.Select(d => d.Name));
    }
}
