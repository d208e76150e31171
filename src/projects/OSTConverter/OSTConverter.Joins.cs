using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Guifreaks.NavigationBar;
using BrightIdeasSoftware;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// Joins the names the other generations of this window use to the members OSTConverter.cs
	/// declares (shared/gaps/main-window.md, sections 2 and 4): one line each.
	/// </summary>
	public partial class OSTConverter
	{
		private TreeView IX2AdjantD => folderTreeView;
		private TreeView tcNAax4K9A => categoryTreeView1;
		private TreeView iD9Atvh4mg => categoryTreeView2;
		private TreeView uKjA2gHbUt => categoryTreeView3;
		private TreeView NSsA8eukIO => categoryTreeView4;
		private TreeView DA3AJcrOaa => categoryTreeView5;
		private TreeView kHIA6QPfqm => categoryTreeView6;
		private FastObjectListView cnQvsVfgFH => messageListView;
		private Control ycRASKpoq3 => naviBar;
		private NaviBand JtvAY10NrL => naviBand1;
		private NaviBand SZRATq33O1 => naviBand2;
		private NaviBand ewCAusvv7B => naviBand3;
		private NaviBand c3wAiB2JVD => naviBand4;
		private NaviBand kH4AqTHbCd => naviBand5;
		private NaviBand DvgA1C4x9e => naviBand6;
		private NaviBand bR5A5H7bXC => naviBand7;
		private ListView lstAttachments => attachmentListView;
		private PreviewBrowser wbx => (PreviewBrowser)previewBrowser;
		private TextBox txtFrom => headerTextBox1;
		private TextBox txtSubject => headerTextBox2;
		private TextBox txtDateRecieved => headerTextBox3;
		private TextBox txtTo => headerTextBox4;
		private TextBox txtCC => headerTextBox5;
		private IContainer fmavLSfT61 => components;
		private IconListManager ICO => iconListManager;

		private IProgressCallback f9fv31IDQU { get => progressCallback; set => progressCallback = value; }
		private List<clsFolderList> cCMvqmutxd { get => folderList; set => folderList = value; }
		private List<clsFolderList> lrjvudwGUc => categoryFolderList1;
		private List<clsFolderList> tTrvtG5fRR => categoryFolderList2;
		private List<clsFolderList> yZVv1VCOO1 => categoryFolderList3;
		private List<clsFolderList> wsNv2ZYXqC => categoryFolderList4;
		private List<clsFolderList> Pxev8jd3Oh => categoryFolderList5;
		private List<clsFolderList> N5uvJuEf17 => categoryFolderList6;
		private PersonalStorage TpsvxFwa1y { get => personalStorage; set => personalStorage = value; }
		private string f4ovweHndY { get => currentSourceName; set => currentSourceName = value; }
		private clsFolderList QcuvD6Ropr { get => selectedFolder; set => selectedFolder = value; }
		private clsFolderList messageSource => selectedFolder;
		private List<MapiMessage> OpAvrnhK2W { get => mapiMessages; set => mapiMessages = value; }
		private List<MapiMessage> Messages => mapiMessages;
		private bool TADvciaTAw { get => cancelFlag; set => cancelFlag = value; }
		private bool apkv0XHOSr { get => isConnected; set => isConnected = value; }
		private string NtqvmoKm8h => softwareLikeAs;
		private string eOCvQtwuXf { get => selectedFolderName; set => selectedFolderName = value; }
		private bool OmvvUjdjRT;
		private string rHpv4C5dvL;
		private string KKRvfE72Zl;

		/// <summary>
		/// The band category. bandChanged writes it and appliclick/UploadData compare it with plain
		/// values; GmailButton_Click compares selectedCategory with hidden ids. Each band value is
		/// paired, by structure, with the id of the GmailButton_Click branch that picks the same tree
		/// and folder list (gaps/main-window.md 4.2); no text is decoded.
		/// </summary>
		private string W8mvK1O1mQ { get => bandCategory; set { bandCategory = value; selectedCategory = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(GmailCategoryIds.TryGetValue(value, out int id) ? id : 53860); } }
		private string bandCategory;
		private static readonly Dictionary<string, int> GmailCategoryIds = new Dictionary<string, int> { { "outlook", 53934 }, { "gmail", 47952 }, { "yahoo", 47480 }, { "aol", 47826 }, { "icloud", 47870 }, { "amazon", 47520 } };

		private void BrowseButton_Click(object sender, EventArgs e) => browseOstPstFile(sender, e);
		private void ExportButton_Click(object sender, EventArgs e) => appliclick(sender, e);
		private void Office365Button_Click(object sender, EventArgs e) => UploadData(sender, e);
		private void GetOutlookFolderData(object state) => LoadSourceFiles(state);
		private void LoadSourceFile(sourceFileList file) => readOSTAndPST(file);
		private void FillCategoryTrees() => LoadAndExpandTrees();
		private void FillCategoryTree(string filter, TreeView treeView) => FilterTreeView(filter, treeView);
		private void T7HC02WNdw(string filter, TreeView treeView) => FilterTreeView(filter, treeView);
		private int pI3CMVTRyl(string displayName, string containerClass) => GetImageIndex(displayName, containerClass);
		private void disableFolderControls() => DisableNavigation();
		private void enableFolderControls() => EnableNavigation();
		private void getFolderMessages(clsFolderList folder) => ExtractOST(folder);
		private void GetOSTMessages(TreeNode node) => readTreeView(node);
		private void GetMsgDetails(clsMessageHeader header) => ProcessMessage(header);
		private void SaveFile(string filePath, byte[] data) => SaveArrayAsFile(filePath, data);
		private string RemoveRTF(string rtf) => GetTextFromRTF(rtf);
		private void ewsaccesstoken(object sender, FormClosedEventArgs e) => new Office365LoginScope { owner = this, loginForm = sender as EWS_Office365Login }.OnLoginClosed(sender, e);
		private void MigrateClosed(object sender, FormClosedEventArgs e) => new Office365MigrationScope { migrationForm = sender as MigrateToOffice365 }.OnMigrationClosed(sender, e);
		private void ExportData(object sender, FormClosedEventArgs e) => EmptyClosedHandler.Instance.OnClosed(sender, e);

		/// <summary>Makes the scratch folder browseOstPstFile makes, if it is not set yet.</summary>
		private void makeTempFolder() { if (string.IsNullOrEmpty(tempPath)) Directory.CreateDirectory(tempPath = Path.Combine(Path.GetTempPath(), "SPD")); }

		/// <summary>Nothing in this window shows such counts or trees (gaps/main-window.md 2.3).</summary>
		private void checkForSuccessFailureTotalCount() { }
		private void makeRecipientAndAttachmentTreeData() { }

		/// <summary>Refills the given message grid with the current folder's headers.</summary>
		private void FillDataGrid(BrightIdeasSoftware.ObjectListView grid) { grid.ClearObjects(); if (selectedFolder?.MessageHeaderList != null) grid.AddObjects(selectedFolder.MessageHeaderList); }

		/// <summary>Nothing beyond its name says what it does; its only caller is never wired.</summary>
		private void toExtractedOST() { }
	}
}
