namespace EvnoMex
{
    partial class FormGridCodes_Join
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGridCodes_Join));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.licenseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox_In = new System.Windows.Forms.GroupBox();
            this.comboBox_GItems = new System.Windows.Forms.ComboBox();
            this.label_GItems = new System.Windows.Forms.Label();
            this.comboBox_PathIn = new System.Windows.Forms.ComboBox();
            this.label_PathIn = new System.Windows.Forms.Label();
            this.textBox_NameIn = new System.Windows.Forms.TextBox();
            this.button_FileIn = new System.Windows.Forms.Button();
            this.label_NameIn = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.openFileDialog_FileIn = new System.Windows.Forms.OpenFileDialog();
            this.button_Write = new System.Windows.Forms.Button();
            this.dataGridView_GC = new System.Windows.Forms.DataGridView();
            this.label_nCol = new System.Windows.Forms.Label();
            this.numericUpDown_nCol = new System.Windows.Forms.NumericUpDown();
            this.label_Note = new System.Windows.Forms.Label();
            this.GridCodes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Param01 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.menuStrip1.SuspendLayout();
            this.groupBox_In.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_GC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_nCol)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.licenseToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.menuStrip1.Size = new System.Drawing.Size(582, 24);
            this.menuStrip1.TabIndex = 48;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new System.EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // groupBox_In
            // 
            this.groupBox_In.Controls.Add(this.comboBox_GItems);
            this.groupBox_In.Controls.Add(this.label_GItems);
            this.groupBox_In.Controls.Add(this.comboBox_PathIn);
            this.groupBox_In.Controls.Add(this.label_PathIn);
            this.groupBox_In.Controls.Add(this.textBox_NameIn);
            this.groupBox_In.Controls.Add(this.button_FileIn);
            this.groupBox_In.Controls.Add(this.label_NameIn);
            this.groupBox_In.Location = new System.Drawing.Point(11, 27);
            this.groupBox_In.Name = "groupBox_In";
            this.groupBox_In.Size = new System.Drawing.Size(564, 99);
            this.groupBox_In.TabIndex = 1;
            this.groupBox_In.TabStop = false;
            this.groupBox_In.Text = "Input dfs2 File";
            // 
            // comboBox_GItems
            // 
            this.comboBox_GItems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_GItems.FormattingEnabled = true;
            this.comboBox_GItems.Location = new System.Drawing.Point(68, 70);
            this.comboBox_GItems.MaxDropDownItems = 10;
            this.comboBox_GItems.Name = "comboBox_GItems";
            this.comboBox_GItems.Size = new System.Drawing.Size(350, 21);
            this.comboBox_GItems.TabIndex = 4;
            this.comboBox_GItems.SelectedIndexChanged += new System.EventHandler(this.comboBox_GItems_SelectedIndexChanged);
            // 
            // label_GItems
            // 
            this.label_GItems.AutoSize = true;
            this.label_GItems.Location = new System.Drawing.Point(8, 74);
            this.label_GItems.Name = "label_GItems";
            this.label_GItems.Size = new System.Drawing.Size(30, 13);
            this.label_GItems.TabIndex = 54;
            this.label_GItems.Text = "Item:";
            // 
            // comboBox_PathIn
            // 
            this.comboBox_PathIn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PathIn.FormattingEnabled = true;
            this.comboBox_PathIn.Location = new System.Drawing.Point(46, 43);
            this.comboBox_PathIn.MaxDropDownItems = 1;
            this.comboBox_PathIn.Name = "comboBox_PathIn";
            this.comboBox_PathIn.Size = new System.Drawing.Size(502, 21);
            this.comboBox_PathIn.TabIndex = 3;
            this.comboBox_PathIn.SelectedIndexChanged += new System.EventHandler(this.comboBox_PathIn_SelectedIndexChanged);
            // 
            // label_PathIn
            // 
            this.label_PathIn.AutoSize = true;
            this.label_PathIn.Location = new System.Drawing.Point(8, 51);
            this.label_PathIn.Name = "label_PathIn";
            this.label_PathIn.Size = new System.Drawing.Size(32, 13);
            this.label_PathIn.TabIndex = 0;
            this.label_PathIn.Text = "Path:";
            // 
            // textBox_NameIn
            // 
            this.textBox_NameIn.Location = new System.Drawing.Point(68, 21);
            this.textBox_NameIn.Name = "textBox_NameIn";
            this.textBox_NameIn.ReadOnly = true;
            this.textBox_NameIn.Size = new System.Drawing.Size(437, 20);
            this.textBox_NameIn.TabIndex = 1;
            // 
            // button_FileIn
            // 
            this.button_FileIn.Location = new System.Drawing.Point(511, 19);
            this.button_FileIn.Name = "button_FileIn";
            this.button_FileIn.Size = new System.Drawing.Size(37, 22);
            this.button_FileIn.TabIndex = 2;
            this.button_FileIn.Text = "...";
            this.button_FileIn.UseVisualStyleBackColor = true;
            this.button_FileIn.Click += new System.EventHandler(this.button_FileIn_Click);
            // 
            // label_NameIn
            // 
            this.label_NameIn.AutoSize = true;
            this.label_NameIn.Location = new System.Drawing.Point(8, 25);
            this.label_NameIn.Name = "label_NameIn";
            this.label_NameIn.Size = new System.Drawing.Size(57, 13);
            this.label_NameIn.TabIndex = 0;
            this.label_NameIn.Text = "File Name:";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripProgressBar1,
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 449);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(582, 22);
            this.statusStrip1.TabIndex = 51;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // openFileDialog_FileIn
            // 
            this.openFileDialog_FileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_FileIn.FileName = "*.dfs2";
            this.openFileDialog_FileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_FileIn.Title = "dfs2 file to process";
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(366, 423);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(209, 23);
            this.button_Write.TabIndex = 4;
            this.button_Write.Text = "Create dfs2 File with Joined Parameters";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // dataGridView_GC
            // 
            this.dataGridView_GC.AllowUserToAddRows = false;
            this.dataGridView_GC.AllowUserToDeleteRows = false;
            this.dataGridView_GC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_GC.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_GC.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.GridCodes,
            this.Param01});
            this.dataGridView_GC.Location = new System.Drawing.Point(11, 165);
            this.dataGridView_GC.Name = "dataGridView_GC";
            this.dataGridView_GC.Size = new System.Drawing.Size(564, 252);
            this.dataGridView_GC.TabIndex = 3;
            this.dataGridView_GC.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_GC_ColumnHeaderMouseClick);
            this.dataGridView_GC.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_GC_KeyDown);
            // 
            // label_nCol
            // 
            this.label_nCol.AutoSize = true;
            this.label_nCol.Location = new System.Drawing.Point(19, 141);
            this.label_nCol.Name = "label_nCol";
            this.label_nCol.Size = new System.Drawing.Size(149, 13);
            this.label_nCol.TabIndex = 53;
            this.label_nCol.Text = "Number of Parameters to Join:";
            // 
            // numericUpDown_nCol
            // 
            this.numericUpDown_nCol.Location = new System.Drawing.Point(174, 139);
            this.numericUpDown_nCol.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDown_nCol.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_nCol.Name = "numericUpDown_nCol";
            this.numericUpDown_nCol.Size = new System.Drawing.Size(45, 20);
            this.numericUpDown_nCol.TabIndex = 2;
            this.numericUpDown_nCol.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDown_nCol.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_nCol.ValueChanged += new System.EventHandler(this.numericUpDown_nCol_ValueChanged);
            // 
            // label_Note
            // 
            this.label_Note.AutoSize = true;
            this.label_Note.Location = new System.Drawing.Point(12, 420);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(267, 13);
            this.label_Note.TabIndex = 95;
            this.label_Note.Text = "Note: edit cells or use Ctrl-V to paste values from Excel.";
            // 
            // GridCodes
            // 
            this.GridCodes.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.GridCodes.Frozen = true;
            this.GridCodes.HeaderText = "Grid Codes";
            this.GridCodes.Name = "GridCodes";
            this.GridCodes.ReadOnly = true;
            this.GridCodes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.GridCodes.Width = 65;
            // 
            // Param01
            // 
            this.Param01.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Param01.HeaderText = "Param 01";
            this.Param01.Name = "Param01";
            this.Param01.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Param01.Width = 58;
            // 
            // FormGridCodes_Join
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(582, 471);
            this.Controls.Add(this.label_Note);
            this.Controls.Add(this.numericUpDown_nCol);
            this.Controls.Add(this.label_nCol);
            this.Controls.Add(this.dataGridView_GC);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox_In);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(598, 510);
            this.MinimumSize = new System.Drawing.Size(598, 510);
            this.Name = "FormGridCodes_Join";
            this.Text = "Grid Codes Join";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGridCodes_Join_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.groupBox_In.ResumeLayout(false);
            this.groupBox_In.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_GC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_nCol)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem licenseToolStripMenuItem;
        private System.Windows.Forms.GroupBox groupBox_In;
        private System.Windows.Forms.Label label_PathIn;
        private System.Windows.Forms.TextBox textBox_NameIn;
        private System.Windows.Forms.Button button_FileIn;
        private System.Windows.Forms.Label label_NameIn;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.OpenFileDialog openFileDialog_FileIn;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.ComboBox comboBox_PathIn;
        private System.Windows.Forms.DataGridView dataGridView_GC;
        private System.Windows.Forms.ComboBox comboBox_GItems;
        private System.Windows.Forms.Label label_GItems;
        private System.Windows.Forms.Label label_nCol;
        private System.Windows.Forms.NumericUpDown numericUpDown_nCol;
        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.DataGridViewTextBoxColumn GridCodes;
        private System.Windows.Forms.DataGridViewTextBoxColumn Param01;
    }
}
