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
            filterComboBox = new ComboBox();
            filterCheckBox = new CheckBox();
            filterPanel = new Panel();
            optionCheckBox = new CheckBox();
            hintLabel = new Label();
            filterLabel = new Label();
            reportCountColumn = new OLVColumn();
            statusLabel = new Label();
            reportNameColumn = new OLVColumn();
            reportStatusColumn = new OLVColumn();
            reportListView = new FastObjectListView();
            destinationLabel = new Label();
            destinationTextBox = new TextBox();
            progressBar = new MetroProgressBar();
            folderListView = new FastObjectListView();
            folderSelectColumn = new OLVColumn();
            folderNameColumn = new OLVColumn();
            tabPanel = new Panel();
            tabControl = new MetroTabControl();
            foldersTabPage = new MetroTabPage();
            reportTabPage = new MetroTabPage();
            buttonPanel = new Panel();
            closeButton = new Button();
            exportButton = new Button();
            browseButton = new Button();
            destinationPanel = new Panel();
            headerPictureBox = new PictureBox();
            filterPanel.SuspendLayout();
            ((ISupportInitialize)reportListView).BeginInit();
            ((ISupportInitialize)folderListView).BeginInit();
            tabPanel.SuspendLayout();
            ((Control)tabControl).SuspendLayout();
            ((Control)foldersTabPage).SuspendLayout();
            ((Control)reportTabPage).SuspendLayout();
            ((Control)buttonPanel).SuspendLayout();
            ((Control)destinationPanel).SuspendLayout();
            ((ISupportInitialize)headerPictureBox).BeginInit();
            this.SuspendLayout();
            filterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            filterComboBox.FormattingEnabled = true;
            filterComboBox.Items.AddRange(new object[14]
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
            filterComboBox.Location = new Point(204, 6);
            filterComboBox.Margin = new Padding(2);
            filterComboBox.Name = StringResources.Get(51266);
            filterComboBox.Size = new Size(80, 21);
            filterComboBox.TabIndex = 35;
            filterComboBox.SelectedIndexChanged += new EventHandler(filterComboBox_SelectedIndexChanged);
            filterCheckBox.AutoSize = true;
            filterCheckBox.Location = new Point(8, 9);
            filterCheckBox.Margin = new Padding(2);
            filterCheckBox.Name = StringResources.Get(51294);
            filterCheckBox.Size = new Size(70, 17);
            filterCheckBox.TabIndex = 33;
            filterCheckBox.Text = StringResources.Get(51308);
            filterCheckBox.UseVisualStyleBackColor = true;
            filterCheckBox.CheckedChanged += new EventHandler(filterCheckBox_CheckedChanged);
            ((Control)filterPanel).BackColor = Color.White;
            ((Control)filterPanel).Controls.Add((Control)optionCheckBox);
            ((Control)filterPanel).Controls.Add((Control)filterComboBox);
            ((Control)filterPanel).Controls.Add((Control)filterCheckBox);
            ((Control)filterPanel).Controls.Add((Control)hintLabel);
            ((Control)filterPanel).Controls.Add((Control)filterLabel);
            ((Control)filterPanel).Location = new Point(3, 272);
            ((Control)filterPanel).Margin = new Padding(2);
            ((Control)filterPanel).Name = StringResources.Get(2422);
            ((Control)filterPanel).Size = new Size(544, 31);
            ((Control)filterPanel).TabIndex = 36;
            optionCheckBox.AutoSize = true;
            optionCheckBox.Checked = true;
            optionCheckBox.CheckState = CheckState.Checked;
            ((Control)optionCheckBox).Location = new Point(316, 6);
            ((Control)optionCheckBox).Name = StringResources.Get(51330);
            ((Control)optionCheckBox).Size = new Size(130, 17);
            ((Control)optionCheckBox).TabIndex = 37;
            ((ButtonBase)optionCheckBox).Text = StringResources.Get(51384);
            ((ButtonBase)optionCheckBox).UseVisualStyleBackColor = true;
            ((Control)hintLabel).AutoSize = true;
            ((Control)hintLabel).Location = new Point(265, 6);
            ((Control)hintLabel).Margin = new Padding(2, 0, 2, 0);
            ((Control)hintLabel).Name = StringResources.Get(4476);
            ((Control)hintLabel).Size = new Size(0, 13);
            ((Control)hintLabel).TabIndex = 33;
            ((Control)filterLabel).AutoSize = true;
            ((Control)filterLabel).Location = new Point(101, 10);
            ((Control)filterLabel).Margin = new Padding(2, 0, 2, 0);
            ((Control)filterLabel).Name = StringResources.Get(4212);
            ((Control)filterLabel).Size = new Size(76, 13);
            ((Control)filterLabel).TabIndex = 34;
            ((Control)filterLabel).Text = StringResources.Get(51426);
            reportCountColumn.AspectName = StringResources.Get(51460);
            ((ColumnHeader)reportCountColumn).Text = StringResources.Get(51504);
            reportCountColumn.Width = 87;
            ((Control)statusLabel).BackColor = Color.White;
            ((Control)statusLabel).Dock = DockStyle.Bottom;
            statusLabel.FlatStyle = FlatStyle.Flat;
            ((Control)statusLabel).Location = new Point(0, 519);
            ((Control)statusLabel).Margin = new Padding(2, 0, 2, 0);
            ((Control)statusLabel).Name = StringResources.Get(51516);
            ((Control)statusLabel).Size = new Size(586, 30);
            ((Control)statusLabel).TabIndex = 59;
            ((Control)statusLabel).Text = StringResources.Get(51554);
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            reportNameColumn.AspectName = StringResources.Get(51572);
            reportNameColumn.FillsFreeSpace = true;
            ((ColumnHeader)reportNameColumn).Text = StringResources.Get(51598);
            reportNameColumn.Width = 355;
            reportStatusColumn.AspectName = StringResources.Get(51624);
            ((ColumnHeader)reportStatusColumn).Text = StringResources.Get(51666);
            reportStatusColumn.Width = 81;
            reportListView.AllColumns.Add(reportNameColumn);
            reportListView.AllColumns.Add(reportCountColumn);
            reportListView.AllColumns.Add(reportStatusColumn);
            ((ListView)reportListView).AllowColumnReorder = true;
            ((Control)reportListView).AllowDrop = true;
            ((Control)reportListView).BackColor = Color.White;
            ((ListView)reportListView).BorderStyle = BorderStyle.FixedSingle;
            reportListView.CellEditUseWholeCell = false;
            reportListView.Columns.AddRange(new ColumnHeader[3]
            {
            reportNameColumn,
            reportCountColumn,
            reportStatusColumn
            });
            ((Control)reportListView).Cursor = Cursors.Default;
            ((ListView)reportListView).FullRowSelect = true;
            ((ListView)reportListView).GridLines = true;
            ((ListView)reportListView).HeaderStyle = ColumnHeaderStyle.Nonclickable;
            reportListView.HeaderUsesThemes = true;
            reportListView.HeaderWordWrap = true;
            ((ListView)reportListView).HideSelection = false;
            reportListView.HighlightBackgroundColor = Color.Empty;
            reportListView.HighlightForegroundColor = Color.Empty;
            reportListView.IncludeColumnHeadersInCopy = true;
            ((Control)reportListView).Location = new Point(8, 12);
            ((Control)reportListView).Margin = new Padding(2);
            ((Control)reportListView).Name = StringResources.Get(51680);
            reportListView.RowHeight = 20;
            reportListView.SelectColumnsOnRightClickBehaviour = ObjectListView.ColumnSelectBehaviour.Submenu;
            reportListView.ShowGroups = false;
            reportListView.ShowImagesOnSubItems = true;
            ((Control)reportListView).Size = new Size(538, 298);
            ((Control)reportListView).TabIndex = 51;
            ((ListView)reportListView).UseCompatibleStateImageBehavior = false;
            reportListView.UseExplorerTheme = true;
            reportListView.UseFiltering = true;
            reportListView.View = System.Windows.Forms.View.Details;
            ((ListView)reportListView).VirtualMode = true;
            ((Control)destinationLabel).AutoSize = true;
            ((Control)destinationLabel).BackColor = Color.Transparent;
            destinationLabel.Font = new Font(StringResources.Get(4776), 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ((Control)destinationLabel).Location = new Point(9, 12);
            ((Control)destinationLabel).Margin = new Padding(2, 0, 2, 0);
            ((Control)destinationLabel).Name = StringResources.Get(2256);
            ((Control)destinationLabel).Size = new Size(209, 14);
            ((Control)destinationLabel).TabIndex = 49;
            ((Control)destinationLabel).Text = StringResources.Get(51722);
            destinationTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            ((Control)destinationTextBox).Enabled = false;
            ((Control)destinationTextBox).Location = new Point(12, 35);
            ((Control)destinationTextBox).Margin = new Padding(2);
            ((Control)destinationTextBox).Name = StringResources.Get(2316);
            ((Control)destinationTextBox).Size = new Size(435, 20);
            ((Control)destinationTextBox).TabIndex = 47;
            ((Control)progressBar).Dock = DockStyle.Bottom;
            ((Control)progressBar).Location = new Point(0, 509);
            ((Control)progressBar).Margin = new Padding(2);
            ((Control)progressBar).Name = StringResources.Get(7700);
            ((Control)progressBar).Size = new Size(586, 10);
            progressBar.Style = MetroColorStyle.Silver;
            ((Control)progressBar).TabIndex = 64;
            ((Control)progressBar).Click += new EventHandler(progressBar_Click);
            ((ListView)folderListView).AllowColumnReorder = true;
            ((Control)folderListView).AllowDrop = true;
            folderListView.CellEditUseWholeCell = false;
            folderListView.CheckBoxes = true;
            folderListView.CheckedAspectName = StringResources.Get(51790);
            folderListView.Columns.AddRange(new ColumnHeader[2]
            {
            folderSelectColumn,
            folderNameColumn
            });
            ((Control)folderListView).Cursor = Cursors.Default;
            ((ListView)folderListView).FullRowSelect = true;
            ((ListView)folderListView).GridLines = true;
            folderListView.HeaderUsesThemes = true;
            folderListView.HeaderWordWrap = true;
            ((ListView)folderListView).HideSelection = false;
            folderListView.HighlightBackgroundColor = Color.Empty;
            folderListView.HighlightForegroundColor = Color.Empty;
            folderListView.IncludeColumnHeadersInCopy = true;
            ((Control)folderListView).Location = new Point(3, 3);
            ((Control)folderListView).Name = StringResources.Get(23360);
            folderListView.RowHeight = 20;
            folderListView.ShowGroups = false;
            folderListView.ShowImagesOnSubItems = true;
            ((Control)folderListView).Size = new Size(543, 265);
            ((Control)folderListView).TabIndex = 32;
            ((ListView)folderListView).UseCompatibleStateImageBehavior = false;
            folderListView.UseSubItemCheckBoxes = true;
            folderListView.View = System.Windows.Forms.View.Details;
            ((ListView)folderListView).VirtualMode = true;
            ((ListView)folderListView).ItemChecked += new ItemCheckedEventHandler(folderListView_ItemChecked);
            ((ListView)folderListView).SelectedIndexChanged += new EventHandler(folderListView_SelectedIndexChanged);
            folderSelectColumn.AspectName = StringResources.Get(51816);
            folderSelectColumn.ButtonMaxWidth = 222;
            folderSelectColumn.Groupable = false;
            folderSelectColumn.HeaderCheckBoxUpdatesRowCheckBoxes = false;
            folderSelectColumn.HeaderForeColor = Color.FromArgb(192, 192, 255);
            ((ColumnHeader)folderSelectColumn).Text = StringResources.Get(51844);
            folderSelectColumn.Width = 97;
            folderNameColumn.AspectName = StringResources.Get(51874);
            folderNameColumn.FillsFreeSpace = true;
            ((ColumnHeader)folderNameColumn).Text = StringResources.Get(51898);
            folderNameColumn.Width = 357;
            ((Control)tabPanel).BackColor = SystemColors.Control;
            ((Control)tabPanel).Controls.Add((Control)tabControl);
            ((Control)tabPanel).Location = new Point(5, 147);
            ((Control)tabPanel).Margin = new Padding(2);
            ((Control)tabPanel).Name = StringResources.Get(4728);
            ((Control)tabPanel).Size = new Size(566, 350);
            ((Control)tabPanel).TabIndex = 67;
            ((Control)tabControl).Controls.Add((Control)foldersTabPage);
            ((Control)tabControl).Controls.Add((Control)reportTabPage);
            ((Control)tabControl).Dock = DockStyle.Fill;
            ((Control)tabControl).Location = new Point(0, 0);
            ((Control)tabControl).Name = StringResources.Get(51924);
            ((TabControl)tabControl).SelectedIndex = 0;
            ((Control)tabControl).Size = new Size(566, 350);
            ((Control)tabControl).TabIndex = 68;
            ((Control)foldersTabPage).Controls.Add((Control)filterPanel);
            ((Control)foldersTabPage).Controls.Add((Control)folderListView);
            ((MetroTabPage)foldersTabPage).HorizontalScrollbarBarColor = true;
            ((TabPage)foldersTabPage).Location = new Point(4, 35);
            ((Control)foldersTabPage).Name = StringResources.Get(51960);
            ((Control)foldersTabPage).Size = new Size(558, 311);
            ((TabPage)foldersTabPage).TabIndex = 0;
            ((Control)foldersTabPage).Text = StringResources.Get(52012);
            ((MetroTabPage)foldersTabPage).VerticalScrollbarBarColor = true;
            ((Control)reportTabPage).Controls.Add((Control)reportListView);
            ((MetroTabPage)reportTabPage).HorizontalScrollbarBarColor = true;
            ((TabPage)reportTabPage).Location = new Point(4, 35);
            ((Control)reportTabPage).Name = StringResources.Get(52084);
            ((Control)reportTabPage).Size = new Size(558, 311);
            ((TabPage)reportTabPage).TabIndex = 1;
            ((Control)reportTabPage).Text = StringResources.Get(52126);
            ((MetroTabPage)reportTabPage).VerticalScrollbarBarColor = true;
            ((Control)buttonPanel).BackColor = Color.FromArgb(0, 112, 186);
            ((Control)buttonPanel).Controls.Add((Control)closeButton);
            ((Control)buttonPanel).Controls.Add((Control)exportButton);
            ((Control)buttonPanel).Dock = DockStyle.Bottom;
            ((Control)buttonPanel).Location = new Point(0, 549);
            ((Control)buttonPanel).Name = StringResources.Get(4744);
            ((Control)buttonPanel).Size = new Size(586, 39);
            ((Control)buttonPanel).TabIndex = 67;
            ((Control)buttonPanel).Paint += new PaintEventHandler(buttonPanel_Paint);
            ((ButtonBase)closeButton).FlatAppearance.BorderColor = Color.White;
            closeButton.FlatStyle = FlatStyle.Flat;
            closeButton.Font = new Font(StringResources.Get(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ((Control)closeButton).ForeColor = Color.White;
            closeButton.Image = (Image)resources.GetObject(StringResources.Get(52188));
            ((Control)closeButton).Location = new Point(344, 3);
            ((Control)closeButton).Name = StringResources.Get(52218);
            ((Control)closeButton).Size = new Size(105, 30);
            ((Control)closeButton).TabIndex = 71;
            ((Control)closeButton).Text = StringResources.Get(11904);
            closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            ((ButtonBase)closeButton).UseVisualStyleBackColor = true;
            ((Control)closeButton).Click += new EventHandler(closeButton_Click);
            ((ButtonBase)exportButton).FlatAppearance.BorderColor = Color.White;
            exportButton.FlatStyle = FlatStyle.Flat;
            exportButton.Font = new Font(StringResources.Get(0), 9.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ((Control)exportButton).ForeColor = Color.White;
            exportButton.Image = (Image)resources.GetObject(StringResources.Get(52236));
            ((Control)exportButton).Location = new Point(191, 3);
            ((Control)exportButton).Name = StringResources.Get(52280);
            ((Control)exportButton).Size = new Size(147, 30);
            ((Control)exportButton).TabIndex = 70;
            ((Control)exportButton).Text = StringResources.Get(48214);
            exportButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            ((ButtonBase)exportButton).UseVisualStyleBackColor = true;
            ((Control)exportButton).Click += new EventHandler(exportButton_Click);
            ((Control)browseButton).Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ((Control)browseButton).BackColor = Color.FromArgb(0, 112, 186);
            browseButton.FlatAppearance.BorderColor = Color.Black;
            browseButton.FlatStyle = FlatStyle.Flat;
            ((Control)browseButton).ForeColor = Color.White;
            browseButton.Image = (Image)resources.GetObject(StringResources.Get(52312));
            browseButton.ImageAlign = ContentAlignment.MiddleLeft;
            ((Control)browseButton).Location = new Point(451, 30);
            ((Control)browseButton).Margin = new Padding(2);
            ((Control)browseButton).Name = StringResources.Get(3288);
            ((Control)browseButton).Size = new Size(99, 27);
            ((Control)browseButton).TabIndex = 48;
            ((Control)browseButton).Text = StringResources.Get(52342);
            browseButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            ((ButtonBase)browseButton).UseVisualStyleBackColor = false;
            ((Control)browseButton).Click += new EventHandler(browseButton_Click);
            ((Control)destinationPanel).BackColor = Color.Transparent;
            ((Control)destinationPanel).Controls.Add((Control)destinationLabel);
            ((Control)destinationPanel).Controls.Add((Control)browseButton);
            ((Control)destinationPanel).Controls.Add((Control)destinationTextBox);
            ((Control)destinationPanel).Location = new Point(5, 69);
            ((Control)destinationPanel).Name = StringResources.Get(52360);
            ((Control)destinationPanel).Size = new Size(566, 73);
            ((Control)destinationPanel).TabIndex = 68;
            headerPictureBox.BackColor = SystemColors.GradientInactiveCaption;
            headerPictureBox.Dock = DockStyle.Top;
            headerPictureBox.Image = (Image)resources.GetObject(StringResources.Get(414));
            ((Control)headerPictureBox).Location = new Point(0, 0);
            ((Control)headerPictureBox).Name = StringResources.Get(452);
            ((Control)headerPictureBox).Size = new Size(586, 63);
            headerPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            ((Control)headerPictureBox).TabIndex = 69;
            headerPictureBox.TabStop = false;
            ((ContainerControl)this).AutoScaleDimensions = new SizeF(6f, 13f);
            ((ContainerControl)this).AutoScaleMode = AutoScaleMode.Font;
            ((Control)this).BackColor = Color.WhiteSmoke;
            ((Form)this).ClientSize = new Size(586, 588);
            ((Control)this).Controls.Add((Control)progressBar);
            ((Control)this).Controls.Add((Control)statusLabel);
            ((Control)this).Controls.Add((Control)headerPictureBox);
            ((Control)this).Controls.Add((Control)buttonPanel);
            ((Control)this).Controls.Add((Control)destinationPanel);
            ((Control)this).Controls.Add((Control)tabPanel);
            ((Control)this).Font = new Font(StringResources.Get(0), 8.25f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            ((Form)this).FormBorderStyle = FormBorderStyle.FixedSingle;
            ((Form)this).Icon = (System.Drawing.Icon)resources.GetObject(StringResources.Get(926));
            ((Control)this).Margin = new Padding(2);
            ((Form)this).MaximizeBox = false;
            ((Form)this).MinimizeBox = false;
            ((Control)this).Name = StringResources.Get(52380);
            ((Form)this).StartPosition = FormStartPosition.CenterParent;
            ((Control)this).Text = StringResources.Get(51844);
            ((Form)this).Load += new EventHandler(ExportData_Load);
            filterPanel.ResumeLayout(false);
            filterPanel.PerformLayout();
            ((ISupportInitialize)reportListView).EndInit();
            ((ISupportInitialize)folderListView).EndInit();
            tabPanel.ResumeLayout(false);
            ((Control)tabControl).ResumeLayout(false);
            ((Control)foldersTabPage).ResumeLayout(false);
            ((Control)reportTabPage).ResumeLayout(false);
            ((Control)buttonPanel).ResumeLayout(false);
            ((Control)destinationPanel).ResumeLayout(false);
            ((Control)destinationPanel).PerformLayout();
            ((ISupportInitialize)headerPictureBox).EndInit();
            ((Control)this).ResumeLayout(false);
        }
    }
}
