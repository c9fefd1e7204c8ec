/*
 * Reads a dfs2 file, lets the user pick the item that holds integer grid codes, and lists that
 * item's codes in a grid where parameter values are typed or pasted per code. It then writes a new
 * "_Join" dfs2 file whose item 0 copies the grid-code item and whose further items hold, for every
 * cell, the value given for that cell's code. Control runs from button_FileIn_Click (read header,
 * fill item list) to comboBox_GItems_SelectedIndexChanged (fill grid rows) to button_Write_Click
 * (build output), with numericUpDown_nCol setting the parameter column count. Grid row 0 holds the
 * output item names, not a code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.EUM;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    public partial class FormGridCodes_Join : Form
    {
        /// <summary>
        /// Size limit passed to WriteMatrix; for parameter items it applies only without full
        /// functionality, and the trial message says only the first 50x50 values are then saved.
        /// </summary>
        private const int _nMaxFree = 50;

        private DFS2_2016r _dfs2FileIn;
        private DFS2_2016r _dfs2FileOut;
        private FilePathList _pathList;
        /// <summary>
        /// True while the code itself changes comboBox_PathIn, so that combo's SelectedIndexChanged
        /// handler does not reopen the file dialog.
        /// </summary>
        private bool _okChanging;

        private Registration _currentRegistration;
        private UsageTracking _UT;
        private Log _logfile;

        public FormGridCodes_Join()
        {
            InitializeComponent();

            this.ActiveControl = button_FileIn;
            button_Write.Enabled = false;

            _dfs2FileIn = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();
            // Kept true until the end of the constructor because updateComboBox_Path selects index
            // 0, which would otherwise start the file dialog.
            _okChanging = true;

            _currentRegistration = new Registration("GridCodes_Join");
            // Three path slots: [0] the executable folder, [1] the folder of the last opened input
            // (set in button_FileIn_Click), [2] the toolbox path used as the fallback dialog
            // folder.
            _currentRegistration.FilePath = new string[3];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[2] = Registration.GetGartenixToolboxPath();

            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[2]);

            _currentRegistration.VerifyCodeInFile();
            _logfile = new Log();

            _pathList = new FilePathList();
            updateComboBox_Path(_currentRegistration.FilePath[2]);

            _okChanging = false;
        }

        #region menus
        private void licenseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout fAbout = new FormAbout(_currentRegistration, "Tool to join parameters to grid codes in a dfs2 file");
            fAbout.ShowDialog();
        }
        #endregion

        #region Generic
        /// <summary>
        /// Rebuilds the path combo from _pathList and selects the first entry; that selection
        /// raises comboBox_PathIn_SelectedIndexChanged, so callers set _okChanging to true
        /// beforehand.
        /// </summary>
        private void updateComboBox_Path(string filePath)
        {
            comboBox_PathIn.Items.Clear();

            string[] pathList = _pathList.updatePathList(filePath);
            if (pathList.Length > 0)
            {
                comboBox_PathIn.Items.AddRange(pathList);
                if (_pathList.maxWidth > 0) comboBox_PathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_PathIn.SelectedIndex = 0;
            }
        }
        #endregion
        #region Read dfs2 files
        /// <summary>
        /// Also called with null arguments from comboBox_PathIn_SelectedIndexChanged; the dialog
        /// opens in the selected path, or in FilePath[2] when no path is selected.
        /// </summary>
        private void button_FileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;
            if (comboBox_PathIn.SelectedIndex >= 0 && comboBox_PathIn.Items.Count > 0)
            {
                openFileDialog_FileIn.InitialDirectory = comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString();
            }
            else
            {
                if (_currentRegistration.FilePath[2] != null)
                {
                    openFileDialog_FileIn.InitialDirectory = _currentRegistration.FilePath[2];
                }
            }

            openFileDialog_FileIn.FileName = textBox_NameIn.Text.Length > 0 ? textBox_NameIn.Text : "*.dfs2";
            toolStripStatusLabel1.Text = "Opening dfs2 file ...";

            openFileDialog_FileIn.DefaultExt = ".dfs2";
            if (openFileDialog_FileIn.ShowDialog() != DialogResult.Cancel)
            {
                textBox_NameIn.Text = Path.GetFileName(openFileDialog_FileIn.FileName);

                _dfs2FileIn.FileName = textBox_NameIn.Text;
                _dfs2FileIn.FilePath = Path.GetDirectoryName(openFileDialog_FileIn.FileName);
                _currentRegistration.FilePath[1] = _dfs2FileIn.FilePath;
                // Closes the log and any previously opened input before the new header is read.
                CloseAll();

                _dfs2FileIn.ReadHeader(false, false);

                if (_dfs2FileIn.OkHeader)
                {
                    toolStripStatusLabel1.Text = "Input dfs2 file read successfully";
                    comboBox_GItems.Items.Clear();
                    comboBox_GItems.MaxDropDownItems = 10;
                    // Drop-down height is the item count, capped at 10.
                    if (_dfs2FileIn.nI < 10) comboBox_GItems.MaxDropDownItems = _dfs2FileIn.nI;
                    int iItem = 0;
                    // With several items, each is scored against group "Grid Codes" and type
                    // "Integer" and the highest is preselected; only a strictly greater score
                    // replaces the choice, so ties keep the earlier item and all-zero scores keep
                    // item 0.
                    if (_dfs2FileIn.nI > 1)
                    {
                        string name = "";
                        string groupName = "Grid Codes";
                        string valueType = "Integer";
                        int score, maxScore = 0;
                        for (int k = 0; k < _dfs2FileIn.nI; k++)
                        {
                            comboBox_GItems.Items.Add(_dfs2FileIn.ListI[k]);
                            score = EUM_2012r.ScoreItems(_dfs2FileIn.NameI[k], _dfs2FileIn.QuantityI[k].ItemDescription,
                                _dfs2FileIn.QuantityI[k].UnitAbbreviation, name, groupName, valueType);
                            if (score > maxScore)
                            {
                                maxScore = score;
                                iItem = k;
                            }
                        }
                    }
                    else comboBox_GItems.Items.Add(_dfs2FileIn.ListI[0]);
                    // Items.Clear reset the index to -1, so this assignment always raises
                    // comboBox_GItems_SelectedIndexChanged, which reads the data and fills the
                    // grid.
                    comboBox_GItems.SelectedIndex = iItem;
                }
                else
                {
                    textBox_NameIn.Text = "";
                    _dfs2FileIn.FileName = textBox_NameIn.Text;
                    toolStripStatusLabel1.Text = "Input dfs2 file not read";
                }

                updateComboBox_Path(_dfs2FileIn.FilePath);
            }
            else
            {
                _logfile.WriteLine("Canceled. Input dfs2 file not read.");
                // After a cancel the loaded header still counts only if its file name equals the
                // text box and its folder equals the selected path; e.g. after a path change
                // cleared the text box, the names differ and Write is disabled.
                _dfs2FileIn.OkHeader = !string.IsNullOrEmpty(_dfs2FileIn.FileName) &&_dfs2FileIn.FileName.Equals(textBox_NameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileIn.FilePath != null && _dfs2FileIn.FilePath.Equals(comboBox_PathIn.Items[comboBox_PathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase);
                if (!_dfs2FileIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read.";
                else toolStripStatusLabel1.Text = "";
            }

            button_Write.Enabled = _dfs2FileIn.OkHeader;
            _okChanging = false;
        }
        #region Write output dfs2 file
        private void button_Write_Click(object sender, EventArgs e)
        {
            // The form is disabled for the whole run and DoEvents lets the status text and reset
            // progress bar repaint before the long loop.
            this.Enabled = false;
            toolStripStatusLabel1.Text = "Creating joined file ...";
            toolStripProgressBar1.Value = 0;
            toolStripProgressBar1.Maximum = _dfs2FileIn.nT;
            Application.DoEvents();

            // Row 0 holds item names and column 0 holds codes, so both arrays drop one: 3 codes
            // and 2 parameters give a 4x3 grid, newGC[3] and newParam[3,2].
            int[] newGC = new int[dataGridView_GC.Rows.Count - 1];
            float[,] newParam = new float[dataGridView_GC.Rows.Count - 1, dataGridView_GC.Columns.Count - 1];

            for (int i = 1; i < dataGridView_GC.Rows.Count; i++)
            {
                // Column 0 was filled from integer codes in comboBox_GItems_SelectedIndexChanged
                // and is read-only, so the parse expects those strings.
                newGC[i - 1] = int.Parse(dataGridView_GC.Rows[i].Cells[0].Value.ToString());
                for (int j = 1; j < dataGridView_GC.Columns.Count; j++)
                {
                    // Each value starts as the input delete value, so a null, empty or unparseable
                    // cell stays undefined; line breaks left by pasted text are removed before
                    // parsing.
                    newParam[i - 1, j - 1] = _dfs2FileIn.NoDataValue;
                    string st = "";
                    float value;
                    if (dataGridView_GC.Rows[i].Cells[j].Value != null)
                    {
                        st = dataGridView_GC.Rows[i].Cells[j].Value.ToString().Trim();
                        st = st.Replace("\r", "").Replace("\n", "");
                        if (st.Length > 0 && Single.TryParse(st, out value)) newParam[i - 1, j - 1] = value;
                    }
                }
            }

            // The clone keeps the input header, grid and folder; only the name changes, e.g.
            // "map.dfs2" becomes "map_Join.dfs2".
            _dfs2FileOut = _dfs2FileIn.Clone();
            _dfs2FileOut.FileName = Path.GetFileNameWithoutExtension(_dfs2FileIn.FileName) + "_Join";
            _dfs2FileOut.FileName += Path.GetExtension(_dfs2FileIn.FileName);

            // Log file
            _logfile.Open(_dfs2FileOut.FilePath, _dfs2FileOut.FileName, "Log file created by GridCodes_Join.exe");
            _logfile.WriteLine("Input dfs2 file parameters:");
            _logfile.WriteLine(label_NameIn.Text + " " + textBox_NameIn.Text);
            _logfile.WriteLine(label_PathIn.Text + " " + _dfs2FileIn.FilePath);
            _logfile.WriteLine(label_GItems.Text + " " + comboBox_GItems.Items[comboBox_GItems.SelectedIndex]);
            _logfile.WriteLine(label_nCol.Text + " " + numericUpDown_nCol.Value.ToString());
            for (int j = 0; j < dataGridView_GC.Columns.Count; j++)
            {
                _logfile.Write(dataGridView_GC.Columns[j].HeaderText + "\t");
            }
            _logfile.WriteLine("");
            for (int i = 1; i < dataGridView_GC.Rows.Count; i++)
            {
                _logfile.Write(newGC[i - 1] + "\t");
                for (int j = 1; j < dataGridView_GC.Columns.Count; j++)
                {
                    // Delete values are written as empty fields, so the log table shows blank
                    // cells for undefined parameters.
                    if (newParam[i - 1, j - 1] != _dfs2FileIn.NoDataValue) _logfile.Write(newParam[i - 1, j - 1].ToString());
                    _logfile.Write("\t");
                }
                _logfile.WriteLine("");
            }
            // Output item 0 takes the name and quantity of the selected grid-code item; item j
            // takes the row 0 text of column j, or the column header when that cell is empty, with
            // an undefined quantity.
            _dfs2FileOut.nIs = 0;
            _dfs2FileOut.nI = dataGridView_GC.Columns.Count;
            _dfs2FileOut.NameI = new string[_dfs2FileOut.nI];
            _dfs2FileOut.QuantityI = new eumQuantity[_dfs2FileOut.nI];
            _dfs2FileOut.ListI = new string[_dfs2FileOut.nI];
            _dfs2FileOut.NameI[0] = _dfs2FileIn.NameI[_dfs2FileIn.kI];
            _dfs2FileOut.QuantityI[0] = _dfs2FileIn.QuantityI[_dfs2FileIn.kI];
            for (int j = 1; j < _dfs2FileOut.nI; j++)
            {
                _dfs2FileOut.NameI[j] = dataGridView_GC.Rows[0].Cells[j].Value == null ? dataGridView_GC.Columns[j].HeaderText : dataGridView_GC.Rows[0].Cells[j].Value.ToString();
                _dfs2FileOut.QuantityI[j] = eumQuantity.UnDefined;
            }

            _currentRegistration.VerifyCodeInFile();
            if (_dfs2FileOut.CreateEmptyFile("Output from joining " + _dfs2FileIn.FileName, "GridCodes Join", 0, false, false))
            {
                _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();

                // One [nY, nX] buffer per parameter item, allocated once and overwritten at every
                // time step.
                float[][,] param = new float[_dfs2FileOut.nI - 1][,];
                for (int j = 1; j < _dfs2FileOut.nI; j++) param[j - 1] = new float[_dfs2FileOut.nY, _dfs2FileOut.nX];

                // For each time step the grid-code item is written first and then each parameter
                // item in column order, so items reach the file in item order.
                for (int k = 0; k < _dfs2FileIn.nT; k++)
                {
                    _dfs2FileOut.OkValues = true;
                    _dfs2FileIn.kT = k;
                    _dfs2FileOut.kT = _dfs2FileIn.kT;

                    _dfs2FileIn.ReadMatrix();

                    _dfs2FileOut.kI = 0;
                    _dfs2FileOut.Values = _dfs2FileIn.Values;
                    // The grid-code item is always written with true, while the parameter items
                    // below pass OkFullFunctionality.
                    _dfs2FileOut.WriteMatrix(true, _nMaxFree);

                    // Delete-value cells become Int32.MinValue before the integer conversion, so
                    // they match no listed code unless that value itself is in the list, and then
                    // receive the delete value in every parameter.
                    int noValue = Int32.MinValue;
                    float[,] tempValues = Math2D.Replace(_dfs2FileIn.Values, _dfs2FileIn.nY, _dfs2FileIn.nX, _dfs2FileIn.NoDataValue, noValue);
                    int[,] gridCode = Math2D.ToInt(tempValues, _dfs2FileIn.nY, _dfs2FileIn.nX);
                    for (int i = 0; i < _dfs2FileOut.nY; i++)
                    {
                        for (int j = 0; j < _dfs2FileOut.nX; j++)
                        {
                            // Linear search in newGC; with duplicate codes the first row wins, and
                            // -1 (code not listed) gives the delete value. E.g. a cell with code 7
                            // listed in data row 3 (pos 2) gets newParam[2, iParam-1].
                            int pos = Math1D.FindFirstIndex(newGC, gridCode[i, j]);
                            for (int iParam = 1; iParam < _dfs2FileOut.nI; iParam++)
                            {
                                param[iParam - 1][i, j] = (pos == -1) ? _dfs2FileIn.NoDataValue : newParam[pos, iParam - 1];
                            }
                        }
                    }

                    for (int j = 1; j < _dfs2FileOut.nI; j++)
                    {
                        _dfs2FileOut.kI = 0;
                        _dfs2FileOut.Values = param[j - 1];
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, _nMaxFree);
                    }

                    toolStripProgressBar1.Value = k + 1;
                }

                _dfs2FileOut.Dfs2File.Close();
                _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                toolStripStatusLabel1.Text = "File created.";

                // The notice appears only without full functionality and when either grid
                // dimension exceeds 50.
                if (!_currentRegistration.OkFullFunctionality && (_dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree))
                {
                    MessageBox.Show("Only the first " + _nMaxFree.ToString() + "x" + _nMaxFree.ToString() + " values were saved.",
                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                // Counted only after a successful write; the count is recorded when the form
                // closes.
                _UT.nExecutions++;
            }
            else
            {
                _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                toolStripStatusLabel1.Text = "Failed attempt to create file.";
            }

            _logfile.Close(true);
            this.Enabled = true;
        }
        #endregion
        /// <summary>
        /// Choosing another path by hand clears the file name and reopens the dialog in that
        /// folder; ignored while _okChanging is set.
        /// </summary>
        private void comboBox_PathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_NameIn.Text = "";
                button_FileIn_Click(null, null);
            }
        }
        #endregion
        #region Read parameters from dfs2
        /// <summary>
        /// Reads every time step but keeps only the codes returned after the last one, then
        /// rebuilds the grid with a "Header" row followed by one row per code.
        /// </summary>
        private void comboBox_GItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            _dfs2FileIn.kI = comboBox_GItems.SelectedIndex;
            int[] list = new int[0];
            for (int k = 0; k < _dfs2FileIn.nT; k++)
            {
                _dfs2FileIn.kT = k;
                _dfs2FileIn.ReadMatrix();

                list = _dfs2FileIn.GetGridCodesArray();
            }
            dataGridView_GC.Rows.Clear();
            dataGridView_GC.Rows.Add(list.Length + 1);
            dataGridView_GC.Rows[0].Cells[0].Value = "Header";
            for (int i = 0; i < list.Length; i++)
            {
                dataGridView_GC.Rows[i + 1].Cells[0].Value = list[i].ToString();
            }

            dataGridView_GC.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
        }
        #endregion
        #region DataGridView control and copy and paste
        /// <summary>
        /// Keeps the column count at the spinner value plus one for the code column. New columns
        /// are named from the count before adding, e.g. with 2 columns the next is "Param02";
        /// removal drops the last columns and their values.
        /// </summary>
        private void numericUpDown_nCol_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_nCol.Value + 1 > dataGridView_GC.Columns.Count)
            {
                while (numericUpDown_nCol.Value + 1 > dataGridView_GC.Columns.Count)
                {
                    dataGridView_GC.Columns.Add("Param" + dataGridView_GC.Columns.Count.ToString("00"),
                        "Param " + dataGridView_GC.Columns.Count.ToString("00"));
                    dataGridView_GC.Columns[dataGridView_GC.Columns.Count - 1].SortMode = DataGridViewColumnSortMode.NotSortable;
                    dataGridView_GC.Columns[dataGridView_GC.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                }
            }
            else if (numericUpDown_nCol.Value + 1 < dataGridView_GC.Columns.Count)
            {
                while (numericUpDown_nCol.Value + 1 < dataGridView_GC.Columns.Count)
                {
                    dataGridView_GC.Columns.Remove(dataGridView_GC.Columns[dataGridView_GC.Columns.Count - 1].Name);
                }
            }
        }
        /// <summary>
        /// Clicking a header toggles selection of the whole column, following the new state of its
        /// row 0 cell, then clears any column that is not fully selected so only whole columns stay
        /// selected.
        /// </summary>
        private void dataGridView_GC_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridView_GC.Rows.Count > 0)
            {
                int iCol = e.ColumnIndex;
                dataGridView_GC[iCol, 0].Selected = !dataGridView_GC[iCol, 0].Selected;
                for (int i = 1; i < dataGridView_GC.Rows.Count; i++) dataGridView_GC[iCol, i].Selected = dataGridView_GC[iCol, 0].Selected;
                RemoveSingleCellSelection();
            }
        }
        private void RemoveSingleCellSelection()
        {
            for (int iCol = 0; iCol < dataGridView_GC.Columns.Count; iCol++)
            {
                int nSelected = 0;
                for (int iRow = 0; iRow < dataGridView_GC.Rows.Count; iRow++) if (dataGridView_GC[iCol, iRow].Selected) nSelected++;
                if (nSelected < dataGridView_GC.Rows.Count)
                {
                    for (int iRow = 0; iRow < dataGridView_GC.Rows.Count; iRow++) dataGridView_GC[iCol, iRow].Selected = false;
                }

            }
        }
        private void dataGridView_GC_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+V pastes from the clipboard; Delete or Backspace clears the selected editable
            // cells.
            if (e.Control && (e.KeyCode == Keys.V))
                PasteClipboardValue(dataGridView_GC);
            else if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                DeleteValue(dataGridView_GC);
        }
        /// <summary>
        /// Pastes the clipboard block starting at the top-left of the selection; values falling
        /// outside the grid are dropped, and read-only columns (the code column) are skipped while
        /// still advancing the column index.
        /// </summary>
        private void PasteClipboardValue(DataGridView dgView)
        {
            if (dgView.SelectedCells.Count == 0)
                return;

            DataGridViewCell startCell = GetStartCell(dgView);
            Dictionary<Int32, Dictionary<Int32, string>> clipboardValue = ClipBoardValues(Clipboard.GetText());
            Int32 rowIndex = startCell.RowIndex;
            foreach (Int32 rowKey in clipboardValue.Keys)
            {
                Int32 colIndex = startCell.ColumnIndex;
                foreach (Int32 colKey in clipboardValue[rowKey].Keys)
                {
                    if (((colIndex <= (dgView.Columns.Count - 1)) && (rowIndex <= (dgView.Rows.Count - 1))) && !dgView.Columns[colIndex].ReadOnly)
                    {
                        DataGridViewCell cell = dgView[colIndex, rowIndex];
                        cell.Value = clipboardValue[rowKey][colKey];
                    }
                    colIndex = colIndex + 1;
                }
                rowIndex = rowIndex + 1;
            }
        }
        /// <summary>
        /// Editable selected cells become empty strings, which button_Write_Click turns into the
        /// delete value.
        /// </summary>
        private void DeleteValue(DataGridView dgView)
        {
            if (dgView.SelectedCells.Count == 0)
                return;

            foreach (DataGridViewCell cell in dgView.SelectedCells)
            {
                if (!dgView.Columns[cell.ColumnIndex].ReadOnly)
                {
                    cell.Value = "";
                }
            }
        }
        /// <summary>
        /// Returns the cell at the smallest selected row and smallest selected column; for a
        /// non-rectangular selection this cell need not be selected itself.
        /// </summary>
        private DataGridViewCell GetStartCell(DataGridView dgView)
        {
            Int32 rowIndex = dgView.Rows.Count - 1;
            Int32 colIndex = dgView.Columns.Count - 1;

            foreach (DataGridViewCell dgvCell in dgView.SelectedCells)
            {
                if (dgvCell.RowIndex < rowIndex)
                    rowIndex = dgvCell.RowIndex;

                if (dgvCell.ColumnIndex < colIndex)
                    colIndex = dgvCell.ColumnIndex;
            }

            return dgView[colIndex, rowIndex];
        }
        /// <summary>
        /// Splits clipboard text into a map of line index to column index to text, using newline
        /// between rows and tab between columns; Excel's \r line endings stay on the last value of
        /// each line.
        /// </summary>
        private Dictionary<Int32, Dictionary<Int32, string>> ClipBoardValues(String clipboardValue)
        {
            Dictionary<Int32, Dictionary<Int32, string>> copyValues = new Dictionary<int, Dictionary<int, string>>();

            String[] lines = clipboardValue.Split('\n');
            for (int i = 0; i <= lines.Length - 1; i++)
            {
                copyValues[i] = new Dictionary<int, string>();
                String[] lineContent = lines[i].Split('\t');
                if (lineContent.Length == 0)
                    copyValues[i][0] = string.Empty;
                else
                {
                    for (int j = 0; j <= lineContent.Length - 1; j++)
                        copyValues[i][j] = lineContent[j];
                }
            }

            return copyValues;
        }
        #endregion

        #region Close all
        /// <summary>
        /// Closes the log and the input file; errors are ignored, e.g. when no input file has been
        /// opened yet.
        /// </summary>
        private void CloseAll()
        {
            _logfile.Close(false);
            try { _dfs2FileIn.Dfs2File.Close(); }
            catch { }
        }

        /// <summary>
        /// Closes open files and records usage tracking before the form goes away.
        /// </summary>
        private void FormGridCodes_Join_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseAll();
            _UT.Record();
        }
        #endregion
    }
}
