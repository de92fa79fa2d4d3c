using System.Windows.Forms;
using PSO2yomi;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class IdTests
{
    static user2 User(int id, string since, int count, params string[] names)
    {
        user2 u = new user2();
        u.ID = id;
        u.Since = since;
        u.Counter = count;
        for (int i = 0; i < names.Length; i++) u.UserData[i].Name = names[i];
        return u;
    }

    [Fact]
    public void IdListShowsOneRowPerIdInOrder()
    {
        userclass uc = new userclass();
        uc.users.Add(User(30, "10:00", 2, "Aki", "Beni"));
        uc.users.Add(User(7, "10:05", 1, "Cho"));
        IdlistForm form = new IdlistForm();
        form.setData(uc);
        DataGridView grid = (DataGridView)form.Controls.Find("dataGridView1", true)[0];
        Assert.Equal(2, grid.Rows.Count);
        Assert.Equal(new object[] { "10:00", 30, 2, "Aki", "Beni", null }, Row(grid, 0));
        Assert.Equal(new object[] { "10:05", 7, 1, "Cho", null, null }, Row(grid, 1));
    }

    static object[] Row(DataGridView grid, int r)
    {
        object[] v = new object[6];
        for (int c = 0; c < 6; c++) v[c] = grid.Rows[r].Cells[c].Value;
        return v;
    }

    [Fact]
    public void IdInfoShowsIdAndNames()
    {
        idinfo form = new idinfo();
        form.setParam(User(30, "10:00", 2, "Aki", "Beni"), 0, 1);
        Assert.Equal("ID:30(6)", form.Controls.Find("ID_button", true)[0].Text);
        ListBox names = (ListBox)form.Controls.Find("NameBox", true)[0];
        Assert.Equal(new object[] { "Aki", "Beni" }, new object[] { names.Items[0], names.Items[1] });
        Assert.Equal(2, names.Items.Count);
    }
}
