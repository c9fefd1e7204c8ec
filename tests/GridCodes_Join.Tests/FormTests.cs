/*
 * UI tests that build the main form and reach its private controls and handlers by reflection.
 * They call the handlers as the controls would, then check the status text, the table contents and
 * the files written. Open-file dialogs are modal, so AnswerFileDialog arms a timer before each
 * call that shows one; the timer fills in or cancels the dialog so the handler can continue.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvnoMex;
using Xunit;

// Drives the form's own handlers, as its controls call them
public class FormTests
{
    /// <summary>
    /// Works on non-public instance members only, so renaming a field or handler makes the lookup
    /// return null and the test fail.
    /// </summary>
    private static T Field<T>(object o, string name)
    {
        return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
    }
    private static void Call(object o, string name, params object[] args)
    {
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
    }
    private static string Status(FormGridCodes_Join form)
    {
        return Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text;
    }
    private static string[] Column(DataGridView grid, int j)
    {
        // Empty cells stay null here, so tests can tell them apart from empty strings.
        return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[j].Value == null ? null : r.Cells[j].Value.ToString()).ToArray();
    }

    // Answers the next open-file dialog with a file, or with Cancel when file is null
    private static void AnswerFileDialog(string file)
    {
        // A Windows Forms timer ticks on the UI thread through the message loop that the modal
        // dialog runs. It can therefore act while the handler waits in ShowDialog, and it keeps
        // ticking until the dialog appears.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "dfs2 file to process");
            if (dialog == null) return;
            timer.Stop();
            if (file != null)
                dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            dialog.Controls.OfType<Button>().First(b => b.Text == (file == null ? "Cancel" : "Open")).PerformClick();
        };
        timer.Start();
    }

    private static FormGridCodes_Join OpenForm(string file)
    {
        FormGridCodes_Join Out = new FormGridCodes_Join();
        Out.Show();
        AnswerFileDialog(file);
        Call(Out, "button_FileIn_Click", null, EventArgs.Empty);
        return Out;
    }

    [Fact]
    public void Start_PathListHoldsToolbox_CloseRecordsUsage()
    {
        // Deleting first means the later check sees only the line written on this form's close.
        // File.Delete does nothing when the file is absent.
        string usage = Path.Combine(Registration.GetGartenixToolboxPath(), "UsageTracking.txt");
        File.Delete(usage);
        FormGridCodes_Join form = new FormGridCodes_Join();
        form.Show();
        Assert.Equal(Registration.GetGartenixToolboxPath(), Field<ComboBox>(form, "comboBox_PathIn").Text);
        form.Close();
        Assert.Contains("GridCodes_Join", File.ReadAllText(usage));
    }

    [Fact]
    public void Open_PreselectsGridCodeItem_ListsItsCodes_AndThoseOfAnotherItem()
    {
        string folder = Make.Folder();
        Make.Grid(folder, "grid.dfs2");
        FormGridCodes_Join form = OpenForm(Path.Combine(folder, "grid.dfs2"));

        Assert.Equal("Input dfs2 file read successfully", Status(form));
        ComboBox items = Field<ComboBox>(form, "comboBox_GItems");
        Assert.Equal("Codes (Grid Codes, integer)", items.Text);
        DataGridView grid = Field<DataGridView>(form, "dataGridView_GC");
        // A header row comes first, then each distinct code once, in ascending order.
        Assert.Equal(new[] { "Header", "1", "2", "3", "9" }, Column(grid, 0));

        // Choosing another item rebuilds the code column from that item's grid.
        items.SelectedIndex = 0;
        Assert.Equal(new[] { "Header", "0", "2", "5" }, Column(grid, 0));
        form.Close();
    }

    [Fact]
    public void Open_CancelOrNotADfs2_SaysNotRead_PathListOpensThere()
    {
        string folder = Make.Folder();
        File.WriteAllText(Path.Combine(folder, "text.dfs2"), "not a grid");
        FormGridCodes_Join form = OpenForm(Path.Combine(folder, "text.dfs2"));
        Assert.Equal("Input dfs2 file not read", Status(form));
        Assert.False(Field<Button>(form, "button_Write").Enabled);

        AnswerFileDialog(null);
        Call(form, "button_FileIn_Click", null, EventArgs.Empty);
        // A cancelled dialog gives the message with a trailing period, unlike the unreadable file
        // above.
        Assert.Equal("Input dfs2 file not read.", Status(form));
        Assert.False(Field<Button>(form, "button_Write").Enabled);

        ComboBox paths = Field<ComboBox>(form, "comboBox_PathIn");
        Assert.Equal(folder, paths.Items[0]);
        AnswerFileDialog(null);
        // Choosing a path opens the file dialog there, so a cancel answer is queued first. Index 1
        // is the toolbox folder because the folder just used moved to the top of the list.
        paths.SelectedIndex = 1;
        Assert.Equal(Registration.GetGartenixToolboxPath(), Field<OpenFileDialog>(form, "openFileDialog_FileIn").InitialDirectory);
        form.Close();
    }

    [Fact]
    public void Table_ColumnsPasteDeleteAndColumnSelection()
    {
        string folder = Make.Folder();
        Make.Grid(folder, "grid.dfs2");
        FormGridCodes_Join form = OpenForm(Path.Combine(folder, "grid.dfs2"));
        DataGridView grid = Field<DataGridView>(form, "dataGridView_GC");
        NumericUpDown nCol = Field<NumericUpDown>(form, "numericUpDown_nCol");
        nCol.Value = 3;
        Assert.Equal(new[] { "Grid Codes", "Param 01", "Param 02", "Param 03" }, grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
        nCol.Value = 2;
        Assert.Equal(3, grid.Columns.Count);

        grid.ClearSelection();
        grid[1, 0].Selected = true;
        Clipboard.SetText("Manning\tCn\n0.03\t70\n0.05");
        // Tab-separated text pastes right and down from the selected cell. Short rows and missing
        // lines leave cells null, and the code column is left unchanged.
        Call(form, "dataGridView_GC_KeyDown", grid, new KeyEventArgs(Keys.Control | Keys.V));
        Assert.Equal(new[] { "Header", "1", "2", "3", "9" }, Column(grid, 0));
        Assert.Equal(new[] { "Manning", "0.03", "0.05", null, null }, Column(grid, 1));
        Assert.Equal(new[] { "Cn", "70", null, null, null }, Column(grid, 2));

        grid.ClearSelection();
        // Row index -1 is a header click, which selects all five cells of column 2. Delete then
        // blanks them to empty strings, not null.
        Call(form, "dataGridView_GC_ColumnHeaderMouseClick", grid, new DataGridViewCellMouseEventArgs(2, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
        Assert.Equal(5, grid.SelectedCells.Count);
        Call(form, "dataGridView_GC_KeyDown", grid, new KeyEventArgs(Keys.Delete));
        Assert.Equal(new[] { "", "", "", "", "" }, Column(grid, 2));
        form.Close();
    }

    [Fact]
    public void Join_WritesEachGridCodesParameter_AndALog()
    {
        string folder = Make.Folder();
        Make.Grid(folder, "grid.dfs2");
        FormGridCodes_Join form = OpenForm(Path.Combine(folder, "grid.dfs2"));
        DataGridView grid = Field<DataGridView>(form, "dataGridView_GC");
        Field<NumericUpDown>(form, "numericUpDown_nCol").Value = 2;
        grid[1, 0].Value = "Manning";
        grid[1, 1].Value = "0.03";
        // Values are trimmed, and non-numeric text such as x counts as no value. A column with an
        // empty header keeps its default name.
        grid[1, 3].Value = " 0.05 ";
        grid[2, 2].Value = "7";
        grid[2, 3].Value = "x";

        Call(form, "button_Write_Click", null, EventArgs.Empty);
        Assert.Equal("File created.", Status(form));
        Assert.Contains("Log file created by GridCodes_Join.exe", File.ReadAllText(Path.Combine(folder, "grid_Join.log")));

        DFS2_2016r joined = new DFS2_2016r();
        joined.FilePath = folder; joined.FileName = "grid_Join.dfs2";
        joined.ReadHeader(false, false);
        Assert.Equal(new[] { "Codes", "Manning", "Param 02" }, joined.NameI);
        Assert.Equal(2, joined.nT);
        float D = Make.D;
        joined.kT = 1;
        joined.kI = 0; joined.ReadMatrix();
        Assert.Equal(Make.Codes, joined.Values);
        joined.kI = 1; joined.ReadMatrix();
        // Cells with code 1 get 0.03 and cells with code 3 get 0.05. Codes with no value in the
        // table get the delete value D.
        Assert.Equal(new float[,] { { 0.03f, D, 0.05f, D }, { D, 0.05f, D, 0.03f }, { 0.05f, D, 0.03f, D } }, joined.Values);
        joined.kI = 2; joined.ReadMatrix();
        Assert.Equal(new float[,] { { D, 7, D, D }, { 7, D, D, D }, { D, D, D, 7 } }, joined.Values);
        joined.Dfs2File.Close();
        form.Close();
    }
}
