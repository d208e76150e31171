// The controls InitializeComponent creates and the state the worker reads.
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using MetroFramework.Controls;
using BrightIdeasSoftware;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData
	{
		private ComboBox splitSizeComboBox;
		private CheckBox splitCheckBox, skipEmptyFoldersCheckBox;
		private Panel optionPanel, tabPanel, buttonPanel, destinationPanel;
		private Label hintLabel, splitSizeLabel, statusLabel, destinationLabel;
		private OLVColumn reportCountColumn, reportNameColumn, reportStatusColumn, formatSelectColumn, formatNameColumn;
		private FastObjectListView reportListView, formatListView;
		private TextBox destinationTextBox;
		private MetroProgressBar progressBar;
		private MetroTabControl tabControl;
		private MetroTabPage settingsTabPage, reportTabPage;
		private Button closeButton, exportButton, browseButton;
		private PictureBox headerPictureBox;

		// The worker's main message goes to the status line: this form has no label of its own for it.
		private Label mainMessageLabel => statusLabel;

		private string exportType, destinationpath, newStoreName, cApplyFilter;
		private string SavingPath = "";
		private bool isCancel, isSkipEmptyFolder, bSelectAll;
		private int splitFileNumber;
		private Hashtable mimeTypes;
		private Dictionary<string, string> mapControls = new Dictionary<string, string>();

		// The worker's table id of the branch that writes each format row of ExportData_Load, by the row's position;
		// 0: the row has no branch and keeps its text.
		private static readonly int[] formatBranchIds = { 21000, 48820, 49188, 49224, 0, 49198, 48438, 48830, 48840, 24472 };
		private string FormatBranch(ExportDataOption row) { int id = formatBranchIds[ExportOptionsList.IndexOf(row)]; return id == 0 ? row.ExportOption.ToLower() : Strings.Table.Get(id); }

		// Handlers InitializeComponent wires that have nothing to do.
		private void splitSizeComboBox_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void progressBar_Click(object sender, System.EventArgs e) { }
	}
}
