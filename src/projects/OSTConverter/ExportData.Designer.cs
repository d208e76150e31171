using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MetroFramework;
using MetroFramework.Controls;
using BrightIdeasSoftware;

namespace QuameDor.projects.OSTConverter
{
    public partial class ExportData : Form
    {
        /// <summary>
        /// Add order sets bottom docking: buttons lowest, status above, progress bar topmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExportData));
            splitSizeComboBox = new ComboBox();
            splitCheckBox = new CheckBox();
            optionPanel = new Panel();
            skipEmptyFoldersCheckBox = new CheckBox();
            hintLabel = new Label();
            splitSizeLabel = new Label();
            reportCountColumn = new OLVColumn();
            statusLabel = new Label();
            reportNameColumn = new OLVColumn();
            reportStatusColumn = new OLVColumn();
            reportListView = new FastObjectListView();
            destinationLabel = new Label();
            destinationTextBox = new TextBox();
            progressBar = new MetroProgressBar();
            formatListView = new FastObjectListView();
            formatSelectColumn = new OLVColumn();
            formatNameColumn = new OLVColumn();
            tabPanel = new Panel();
            tabControl = new MetroTabControl();
            settingsTabPage = new MetroTabPage();
            reportTabPage = new MetroTabPage();
            buttonPanel = new Panel();
            closeButton = new Button();
            exportButton = new Button();
            browseButton = new Button();
            destinationPanel = new Panel();
            headerPictureBox = new PictureBox();
            optionPanel.SuspendLayout();
            ((ISupportInitialize)reportListView).BeginInit();
            ((ISupportInitialize)formatListView).BeginInit();
            tabPanel.SuspendLayout();
            tabControl.SuspendLayout();
            settingsTabPage.SuspendLayout();
            reportTabPage.SuspendLayout();
            buttonPanel.SuspendLayout();
            destinationPanel.SuspendLayout();
            ((ISupportInitialize)headerPictureBox).BeginInit();
            this.SuspendLayout();
            splitSizeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            splitSizeComboBox.FormattingEnabled = true;
            splitSizeComboBox.Items.AddRange(new object[14]
            {
            StringResources.Get(48514),
            StringResources.Get(48530),
            StringResources.Get(48546),
            StringResources.Get(48502),
            StringResources.Get(48562),
            StringResources.Get(48574),
            StringResources.Get(48586),
            StringResources.Get(48598),
            StringResources.Get(48610),
            StringResources.Get(48622),
            StringResources.Get(48634),
            StringResources.Get(48646),
            StringResources.Get(48658),
            StringResources.Get(48672)
            });
            splitSizeComboBox.Location = new Point(204, 6);
            splitSizeComboBox.Margin = new Padding(2);
            splitSizeComboBox.Name = StringResources.Get(51266);
            splitSizeComboBox.Size = new Size(80, 21);
            splitSizeComboBox.TabIndex = 35;
            splitSizeComboBox.SelectedIndexChanged += new EventHandler(splitSizeComboBox_SelectedIndexChanged);
            splitCheckBox.AutoSize = true;
            splitCheckBox.Location = new Point(8, 9);
            splitCheckBox.Margin = new Padding(2);
            splitCheckBox.Name = StringResources.Get(51294);
            splitCheckBox.Size = new Size(70, 17);
            splitCheckBox.TabIndex = 33;
            splitCheckBox.Text = StringResources.Get(51308);
            splitCheckBox.UseVisualStyleBackColor = true;
            splitCheckBox.CheckedChanged += new EventHandler(splitCheckBox_CheckedChanged);
            optionPanel.BackColor = Color.White;
            optionPanel.Controls.Add(skipEmptyFoldersCheckBox);
            optionPanel.Controls.Add(splitSizeComboBox);
            optionPanel.Controls.Add(splitCheckBox);
            optionPanel.Controls.Add(hintLabel);
            optionPanel.Controls.Add(splitSizeLabel);
            optionPanel.Location = new Point(3, 272);
            optionPanel.Margin = new Padding(2);
            optionPanel.Name = StringResources.Get(2422);
            optionPanel.Size = new Size(544, 31);
            optionPanel.TabIndex = 36;
            skipEmptyFoldersCheckBox.AutoSize = true;
            skipEmptyFoldersCheckBox.Checked = true;
            skipEmptyFoldersCheckBox.CheckState = CheckState.Checked;
            skipEmptyFoldersCheckBox.Location = new Point(316, 6);
            skipEmptyFoldersCheckBox.Name = StringResources.Get(51330);
            skipEmptyFoldersCheckBox.Size = new Size(130, 17);
            skipEmptyFoldersCheckBox.TabIndex = 37;
            skipEmptyFoldersCheckBox.Text = StringResources.Get(51384);
            skipEmptyFoldersCheckBox.UseVisualStyleBackColor = true;
            hintLabel.AutoSize = true;
            hintLabel.Location = new Point(265, 6);
            hintLabel.Margin = new Padding(2, 0, 2, 0);
            hintLabel.Name = StringResources.Get(4476);
            hintLabel.Size = new Size(0, 13);
            hintLabel.TabIndex = 33;
            splitSizeLabel.AutoSize = true;
            splitSizeLabel.Location = new Point(101, 10);
            splitSizeLabel.Margin = new Padding(2, 0, 2, 0);
            splitSizeLabel.Name = StringResources.Get(4212);
            splitSizeLabel.Size = new Size(76, 13);
            splitSizeLabel.TabIndex = 34;
            splitSizeLabel.Text = StringResources.Get(51426);
            reportCountColumn.AspectName = StringResources.Get(51460);
            reportCountColumn.Text = StringResources.Get(51504);
            reportCountColumn.Width = 87;
            statusLabel.BackColor = Color.White;
            statusLabel.Dock = DockStyle.Bottom;
            statusLabel.FlatStyle = FlatStyle.Flat;
            statusLabel.Location = new Point(0, 519);
            statusLabel.Margin = new Padding(2, 0, 2, 0);
            statusLabel.Name = StringResources.Get(51516);
            statusLabel.Size = new Size(586, 30);
            statusLabel.TabIndex = 59;
            statusLabel.Text = StringResources.Get(51554);
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            reportNameColumn.AspectName = StringResources.Get(51572);
            reportNameColumn.FillsFreeSpace = true;
            reportNameColumn.Text = StringResources.Get(51598);
            reportNameColumn.Width = 355;
            reportStatusColumn.AspectName = StringResources.Get(51624);
            reportStatusColumn.Text = StringResources.Get(51666);
            reportStatusColumn.Width = 81;
            reportListView.AllColumns.Add(reportNameColumn);
            reportListView.AllColumns.Add(reportCountColumn);
            reportListView.AllColumns.Add(reportStatusColumn);
            reportListView.AllowColumnReorder = true;
            reportListView.AllowDrop = true;
            reportListView.BackColor = Color.White;
            reportListView.BorderStyle = BorderStyle.FixedSingle;
            reportListView.CellEditUseWholeCell = false;
            reportListView.Columns.AddRange(new ColumnHeader[3]
            {
            reportNameColumn,
            reportCountColumn,
            reportStatusColumn
            });
            reportListView.Cursor = Cursors.Default;
            reportListView.FullRowSelect = true;
            reportListView.GridLines = true;
            reportListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            reportListView.HeaderUsesThemes = true;
            reportListView.HeaderWordWrap = true;
            reportListView.HideSelection = false;
            reportListView.HighlightBackgroundColor = Color.Empty;
            reportListView.HighlightForegroundColor = Color.Empty;
            reportListView.IncludeColumnHeadersInCopy = true;
            reportListView.Location = new Point(8, 12);
            reportListView.Margin = new Padding(2);
            reportListView.Name = StringResources.Get(51680);
            reportListView.RowHeight = 20;
            reportListView.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.Submenu;
            reportListView.ShowGroups = false;
            reportListView.ShowImagesOnSubItems = true;
            reportListView.Size = new Size(538, 298);
            reportListView.TabIndex = 51;
            reportListView.UseCompatibleStateImageBehavior = false;
            reportListView.UseExplorerTheme = true;
            reportListView.UseFiltering = true;
            reportListView.View = System.Windows.Forms.View.Details;
            reportListView.VirtualMode = true;
            destinationLabel.AutoSize = true;
            destinationLabel.BackColor = Color.Transparent;
            destinationLabel.Font = new Font(StringResources.Get(4776), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            destinationLabel.Location = new Point(9, 12);
            destinationLabel.Margin = new Padding(2, 0, 2, 0);
            destinationLabel.Name = StringResources.Get(2256);
            destinationLabel.Size = new Size(209, 14);
            destinationLabel.TabIndex = 49;
            destinationLabel.Text = StringResources.Get(51722);
            destinationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            destinationTextBox.Enabled = false;
            destinationTextBox.Location = new Point(12, 35);
            destinationTextBox.Margin = new Padding(2);
            destinationTextBox.Name = StringResources.Get(2316);
            destinationTextBox.Size = new Size(435, 20);
            destinationTextBox.TabIndex = 47;
            progressBar.Dock = DockStyle.Bottom;
            progressBar.Location = new Point(0, 509);
            progressBar.Margin = new Padding(2);
            progressBar.Name = StringResources.Get(7700);
            progressBar.Size = new Size(586, 10);
            progressBar.Style = MetroColorStyle.Silver;
            progressBar.TabIndex = 64;
            progressBar.Click += new EventHandler(progressBar_Click);
            formatListView.AllowColumnReorder = true;
            formatListView.AllowDrop = true;
            formatListView.CellEditUseWholeCell = false;
            formatListView.CheckBoxes = true;
            formatListView.CheckedAspectName = StringResources.Get(51790);
            formatListView.Columns.AddRange(new ColumnHeader[2]
            {
            formatSelectColumn,
            formatNameColumn
            });
            formatListView.Cursor = Cursors.Default;
            formatListView.FullRowSelect = true;
            formatListView.GridLines = true;
            formatListView.HeaderUsesThemes = true;
            formatListView.HeaderWordWrap = true;
            formatListView.HideSelection = false;
            formatListView.HighlightBackgroundColor = Color.Empty;
            formatListView.HighlightForegroundColor = Color.Empty;
            formatListView.IncludeColumnHeadersInCopy = true;
            formatListView.Location = new Point(3, 3);
            formatListView.Name = StringResources.Get(23360);
            formatListView.RowHeight = 20;
            formatListView.ShowGroups = false;
            formatListView.ShowImagesOnSubItems = true;
            formatListView.Size = new Size(543, 265);
            formatListView.TabIndex = 32;
            formatListView.UseCompatibleStateImageBehavior = false;
            formatListView.UseSubItemCheckBoxes = true;
            formatListView.View = System.Windows.Forms.View.Details;
            formatListView.VirtualMode = true;
            formatListView.ItemChecked += new ItemCheckedEventHandler(formatListView_ItemChecked);
            formatListView.SelectedIndexChanged += new EventHandler(formatListView_SelectedIndexChanged);
            formatSelectColumn.AspectName = StringResources.Get(51816);
            formatSelectColumn.ButtonMaxWidth = 222;
            formatSelectColumn.Groupable = false;
            formatSelectColumn.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            formatSelectColumn.HeaderForeColor = Color.FromArgb(192, 192, 255);
            formatSelectColumn.Text = StringResources.Get(51844);
            formatSelectColumn.Width = 97;
            formatNameColumn.AspectName = StringResources.Get(51874);
            formatNameColumn.FillsFreeSpace = true;
            formatNameColumn.Text = StringResources.Get(51898);
            formatNameColumn.Width = 357;
            tabPanel.BackColor = SystemColors.Control;
            tabPanel.Controls.Add(tabControl);
            tabPanel.Location = new Point(5, 147);
            tabPanel.Margin = new Padding(2);
            tabPanel.Name = StringResources.Get(4728);
            tabPanel.Size = new Size(566, 350);
            tabPanel.TabIndex = 67;
            tabControl.Controls.Add(settingsTabPage);
            tabControl.Controls.Add(reportTabPage);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(0, 0);
            tabControl.Name = StringResources.Get(51924);
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(566, 350);
            tabControl.TabIndex = 68;
            settingsTabPage.Controls.Add(optionPanel);
            settingsTabPage.Controls.Add(formatListView);
            settingsTabPage.HorizontalScrollbarBarColor = true;
            settingsTabPage.Location = new Point(4, 35);
            settingsTabPage.Name = StringResources.Get(51960);
            settingsTabPage.Size = new Size(558, 311);
            settingsTabPage.TabIndex = 0;
            settingsTabPage.Text = StringResources.Get(52012);
            settingsTabPage.VerticalScrollbarBarColor = true;
            reportTabPage.Controls.Add(reportListView);
            reportTabPage.HorizontalScrollbarBarColor = true;
            reportTabPage.Location = new Point(4, 35);
            reportTabPage.Name = StringResources.Get(52084);
            reportTabPage.Size = new Size(558, 311);
            reportTabPage.TabIndex = 1;
            reportTabPage.Text = StringResources.Get(52126);
            reportTabPage.VerticalScrollbarBarColor = true;
            buttonPanel.BackColor = Color.FromArgb(0, 112, 186);
            buttonPanel.Controls.Add(closeButton);
            buttonPanel.Controls.Add(exportButton);
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Location = new Point(0, 549);
            buttonPanel.Name = StringResources.Get(4744);
            buttonPanel.Size = new Size(586, 39);
            buttonPanel.TabIndex = 67;
            buttonPanel.Paint += new PaintEventHandler(buttonPanel_Paint);
            closeButton.FlatAppearance.BorderColor = Color.White;
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.Font = new Font(StringResources.Get(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            closeButton.ForeColor = Color.White;
            closeButton.Image = (Image)resources.GetObject(StringResources.Get(52188));
            closeButton.Location = new Point(344, 3);
            closeButton.Name = StringResources.Get(52218);
            closeButton.Size = new Size(105, 30);
            closeButton.TabIndex = 71;
            closeButton.Text = StringResources.Get(11904);
            closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new EventHandler(closeButton_Click);
            exportButton.FlatAppearance.BorderColor = Color.White;
            exportButton.FlatStyle = FlatStyle.Flat;
            exportButton.Font = new Font(StringResources.Get(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            exportButton.ForeColor = Color.White;
            exportButton.Image = (Image)resources.GetObject(StringResources.Get(52236));
            exportButton.Location = new Point(191, 3);
            exportButton.Name = StringResources.Get(52280);
            exportButton.Size = new Size(147, 30);
            exportButton.TabIndex = 70;
            exportButton.Text = StringResources.Get(48214);
            exportButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            exportButton.UseVisualStyleBackColor = true;
            exportButton.Click += new EventHandler(exportButton_Click);
            browseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            browseButton.BackColor = Color.FromArgb(0, 112, 186);
            browseButton.FlatAppearance.BorderColor = Color.Black;
            browseButton.FlatStyle = FlatStyle.Flat;
            browseButton.ForeColor = Color.White;
            browseButton.Image = (Image)resources.GetObject(StringResources.Get(52312));
            browseButton.ImageAlign = ContentAlignment.MiddleLeft;
            browseButton.Location = new Point(451, 30);
            browseButton.Margin = new Padding(2);
            browseButton.Name = StringResources.Get(3288);
            browseButton.Size = new Size(99, 27);
            browseButton.TabIndex = 48;
            browseButton.Text = StringResources.Get(52342);
            browseButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            browseButton.UseVisualStyleBackColor = false;
            browseButton.Click += new EventHandler(browseButton_Click);
            destinationPanel.BackColor = Color.Transparent;
            destinationPanel.Controls.Add(destinationLabel);
            destinationPanel.Controls.Add(browseButton);
            destinationPanel.Controls.Add(destinationTextBox);
            destinationPanel.Location = new Point(5, 69);
            destinationPanel.Name = StringResources.Get(52360);
            destinationPanel.Size = new Size(566, 73);
            destinationPanel.TabIndex = 68;
            headerPictureBox.BackColor = SystemColors.GradientInactiveCaption;
            headerPictureBox.Dock = DockStyle.Top;
            headerPictureBox.Image = (Image)resources.GetObject(StringResources.Get(414));
            headerPictureBox.Location = new Point(0, 0);
            headerPictureBox.Name = StringResources.Get(452);
            headerPictureBox.Size = new Size(586, 63);
            headerPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            headerPictureBox.TabIndex = 69;
            headerPictureBox.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.WhiteSmoke;
            this.ClientSize = new Size(586, 588);
            this.Controls.Add(progressBar);
            this.Controls.Add(statusLabel);
            this.Controls.Add(headerPictureBox);
            this.Controls.Add(buttonPanel);
            this.Controls.Add(destinationPanel);
            this.Controls.Add(tabPanel);
            this.Font = new Font(StringResources.Get(0), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (System.Drawing.Icon)resources.GetObject(StringResources.Get(926));
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = StringResources.Get(52380);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = StringResources.Get(51844);
            this.Load += new EventHandler(ExportData_Load);
            optionPanel.ResumeLayout(false);
            optionPanel.PerformLayout();
            ((ISupportInitialize)reportListView).EndInit();
            ((ISupportInitialize)formatListView).EndInit();
            tabPanel.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            settingsTabPage.ResumeLayout(false);
            reportTabPage.ResumeLayout(false);
            buttonPanel.ResumeLayout(false);
            destinationPanel.ResumeLayout(false);
            destinationPanel.PerformLayout();
            ((ISupportInitialize)headerPictureBox).EndInit();
            this.ResumeLayout(false);
        }
    }
}
