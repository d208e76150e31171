// Joins the names the generations of ExportData give to one thing (shared/gaps/export-dialog.md §2 and §4):
// the controls InitializeComponent (ExportData.8.cs) creates, the state the worker (ExportData.5.cs) reads, and
// one-line aliases that lead the other names to them and to the methods that do the job.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using MetroFramework.Controls;
using BrightIdeasSoftware;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData
	{
		// The 27 controls of ExportData.8.cs.
		private ComboBox filterComboBox;
		private CheckBox filterCheckBox, optionCheckBox;
		private Panel filterPanel, tabPanel, buttonPanel, destinationPanel;
		private Label hintLabel, filterLabel, statusLabel, destinationLabel;
		private OLVColumn reportCountColumn, reportNameColumn, reportStatusColumn, folderSelectColumn, folderNameColumn;
		private FastObjectListView reportListView, folderListView;
		private TextBox destinationTextBox;
		private MetroProgressBar progressBar;
		private MetroTabControl tabControl;
		private MetroTabPage foldersTabPage, reportTabPage;
		private Button closeButton, exportButton, browseButton;
		private PictureBox headerPictureBox;

		// Their other names.
		private Button zY5gSefaBe => closeButton;
		private Button lblMsg => closeButton;
		private Button dQLgi3bnxC => exportButton;
		private Button btn_StartExport => exportButton;
		private Button btnConvert => exportButton;
		private Button btnCancel => browseButton;
		private FastObjectListView jP9gCYT7pV => reportListView;
		private FastObjectListView ObListView => reportListView;
		private FastObjectListView lvBatchFormat => folderListView;
		private FastObjectListView jjlg5yPYDC => folderListView;
		private FastObjectListView btnSet => folderListView;
		private ComboBox cmbGFolder => filterComboBox;
		private ComboBox cmbox_splitPST => filterComboBox;
		private ComboBox sV4gBLDqOZ => filterComboBox;
		private CheckBox rAigWdgbH6 => filterCheckBox;
		private CheckBox checkBox_autoSplitPST => filterCheckBox;
		private CheckBox Vb7gTmWBvG => optionCheckBox;
		private TextBox TGCgZTP5fs => destinationTextBox;
		private MetroTabControl tbUserExport => tabControl;
		private MetroTabControl tabControl1 => tabControl;
		private MetroTabPage tabExport => foldersTabPage;
		private MetroTabPage TabInformation => foldersTabPage;
		private MetroTabPage TabProgress => reportTabPage;
		private MetroProgressBar progressBar1 => progressBar;
		private Label lbcurrentprocess => statusLabel;
		private Label lblMainMsg => statusLabel;
		private Label KRBghbbpMZ => filterLabel;
		private Label yueg9njX3D => hintLabel;
		private Panel l1XgohewvM => filterPanel;
		private IContainer rEDgFMKHqP => components;

		// State the worker reads, and its other names.
		private string exportType, destinationpath, nRMEL3vuDQ, cApplyFilter;
		private string SavingPath = "";
		private bool isCancel, isSkipEmptyFolder, bSelectAll;
		private int OliERetjV4;
		private Hashtable SPGEOYbURb;
		private Dictionary<string, string> mapControls = new Dictionary<string, string>();
		private string uWEEV1EkK5 { get => exportType; set => exportType = value; }
		private bool jH8EGuUKxn { get => isCancel; set => isCancel = value; }
		private bool ifmEz3m7Zi { get => isSkipEmptyFolder; set => isSkipEmptyFolder = value; }
		private string gl1EUuQvUo { get => SavingPath; set => SavingPath = value; }
		private string YYDElQqcVo { get => destinationpath; set => destinationpath = value; }
		private List<ExportDataOption> oShortcutOption => ExportOptionsList;
		private List<TreeNode> allNodes => nodeList;
		private List<TreeNode> kXwEXYOsX9 => nodeList;
		private PersonalStorage PstAspose { get => sourceStore; set => sourceStore = value; }
		private PersonalStorage fJoExkoTB3 { get => pstTry; set => pstTry = value; }
		private FolderInfo TargetFolder { get => currentFolder; set => currentFolder = value; }
		private FolderInfo clfEjc9ZQn { get => currentFolder; set => currentFolder = value; }
		private savingLogProgress NewItem { get => objLogProgress; set => objLogProgress = value; }
		private MboxStorageWriter mbox { get => mboxStorageWriter; set => mboxStorageWriter = value; }
		private List<savingLogProgress> savingLogProgressList_Old { get => LogProgressList; set => LogProgressList = value; }

		// The worker's table id of the branch that writes each format row of ExportData_Load, by the row's position
		// (export-dialog.md §3.4); 0: the row has no branch and keeps its text.
		private static readonly int[] formatBranchIds = { 21000, 48820, 49188, 49224, 0, 49198, 48438, 48830, 48840, 24472 };
		private string FormatBranch(ExportDataOption row) { int id = formatBranchIds[ExportOptionsList.IndexOf(row)]; return id == 0 ? row.ExportOption.ToLower() : Strings.Table.Get(id); }

		// Methods called under other names.
		private void bw_DoWork(object sender, DoWorkEventArgs e) => bgWorker_DoWork(sender, e);
		private void SelectFTypeFData(object sender, System.EventArgs e) => FastObjectListView1SelectionChanged(sender, e);
		private void CreateNewPSTFile(string filename, string newstore) => CreateStore(filename, newstore);
		private FolderInfo CreateTargetFolder(string path, string containerClass) => GetStoreFolders(path, containerClass);
		private void DisposePst() => DeletePSTFILE();
		private bool IsChecked(string path) => IsNodeChecked(path);
		private long FileSize(string path) => GetFileSize(path);
		private string CreateFolderInOutlook(string path) => RemoveRootFromPath(path);
		private string CombinePath(string foldername, string folderpath) => CombineFolderPath(foldername, folderpath);
		private string RemovePstChar(string path) => FixPath(path);
		private int GetPathLength(string subject) => GetSubjectLength(subject);

		// Handlers ExportData.8.cs wires.
		private void filterComboBox_SelectedIndexChanged(object sender, System.EventArgs e) { }
		private void progressBar_Click(object sender, System.EventArgs e) { }
		private void filterCheckBox_CheckedChanged(object sender, System.EventArgs e) => CheckBoxDateAgeCheckedChanged(sender, e);
		private void folderListView_ItemChecked(object sender, ItemCheckedEventArgs e) => FastObjectListView1ItemChecked(sender, e);
		private void folderListView_SelectedIndexChanged(object sender, System.EventArgs e) => FastObjectListView1SelectionChanged(sender, e);
		private void buttonPanel_Paint(object sender, PaintEventArgs e) => NavigationBar1Paint(sender, e);
		private void closeButton_Click(object sender, System.EventArgs e) => button2_Click(sender, e);
		private void exportButton_Click(object sender, System.EventArgs e) => ExportPstButton_Click(sender, e);
		private void browseButton_Click(object sender, System.EventArgs e) => button1_Click(sender, e);
	}
}
