/*
 * Drives the converter's main window the way a user would, from a UI thread. Each test writes an
 * XML store into a fresh temp folder and opens it through the browse button with a scripted
 * dialog. It then reads controls and fields by name to check the trees, the message list, the
 * preview and what the buttons hand to later dialogs. WithWindow shows the form and always closes
 * it afterwards. WhenOpen handlers are armed before each click that opens a dialog, because they
 * act only once that dialog is visible.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using QuameDor.projects.OSTConverter;
using Xunit;
using static QuameDor.Tests.Support;
using S = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q;

namespace QuameDor.Tests
{
	/// <summary>The main window's jobs, driven through its buttons, bands, trees and list as a user drives them.</summary>
	public class MainWindowTests
	{
		/// <summary>
		/// Inbox holds two messages plus a subfolder with one more. The first message has HTML with
		/// a doubly escaped ampersand and a script, two recipients and one attachment. The contact,
		/// appointment and task folders feed the category trees and their previews.
		/// </summary>
		private const string Store = @"<store name='A'>
  <folder name='Inbox' class='IPF.Note'>
    <message><prop name='Subject'>Hello</prop><prop name='SenderName'>Ann</prop><prop name='SenderEmailAddress'>ann@example.com</prop>
      <prop name='DeliveryTime'>2024-01-02T03:04:05</prop><prop name='BodyHtml'>&lt;p&gt;Hi &amp;amp; bye&lt;/p&gt;&lt;script&gt;var shown = 1;&lt;/script&gt;</prop>
      <recipient type='To' name='Bob' address='bob@example.com'/><recipient type='Cc' name='Cy' address='cy@example.com'/>
      <attachment name='a.txt'>aGVsbG8=</attachment></message>
    <message><prop name='Subject'>Second</prop><prop name='Body'>plain</prop></message>
    <folder name='Sub' class='IPF.Note'><message><prop name='Subject'>Deep</prop></message></folder>
  </folder>
  <folder name='Contacts' class='IPF.Contact'><message class='IPM.Contact'><prop name='NameInfo.DisplayName'>Ann Lee</prop>
    <prop name='ProfessionalInfo.CompanyName'>Acme</prop></message></folder>
  <folder name='Calendar' class='IPF.Appointment'><message class='IPM.Appointment'><prop name='Subject'>Meet</prop><prop name='Location'>Room 1</prop></message></folder>
  <folder name='Tasks' class='IPF.Task'><message class='IPM.Task'><prop name='Subject'>Do it</prop></message></folder>
</store>";

		// Runs the test on a UI thread with the window shown, as Program shows it.
		private static void WithWindow(Action<OSTConverter> test)
		{
			OnUiThread(() =>
			{
				OSTConverter form = new OSTConverter(new Product(), S.CJdkwRS9Nb(8514));
				// Show raises the form's Load event, so setup done there is in place before the
				// test touches any control.
				form.Show();
				// Close sits in finally so a failed assertion still closes the window before the
				// UI thread ends.
				try { test(form); }
				finally { form.Close(); }
			});
		}

		// Opens files through the open-files button: the dialog hands back the list its caller reads.
		private static void OpenFiles(OSTConverter form, params string[] paths)
		{
			// FilePath keeps the full path and FileName only the last part. Clearing CancelProcess
			// marks the list as a confirmed choice rather than a cancel.
			WhenOpen<BrowseLoadDialog>(dialog =>
			{
				dialog.sourceFileListData = paths.Select(p => new sourceFileList { FilePath = p, FileName = Path.GetFileName(p) }).ToList();
				dialog.CancelProcess = false;
				dialog.Close();
			});
			Get<Button>(form, "browseButton").PerformClick();
		}

		/// <summary>
		/// Every call gets its own new folder, so stores with the same name never overwrite each
		/// other.
		/// </summary>
		private static string WriteStore(string name, string xml = Store)
		{
			string path = Path.Combine(NewTempDir(), name);
			File.WriteAllText(path, xml);
			return path;
		}

		/// <summary>
		/// Matching by prefix lets "Inbox" find a node whose text also carries a count, such as
		/// "Inbox  (2)". First throws InvalidOperationException when nothing matches, and one test
		/// relies on that.
		/// </summary>
		private static TreeNode Node(TreeView tree, string text) => Flatten(tree.Nodes).First(n => n.Text.StartsWith(text));

		/// <summary>
		/// Pre-order walk: each node comes before its descendants, so Node returns the first match
		/// in that order.
		/// </summary>
		private static IEnumerable<TreeNode> Flatten(TreeNodeCollection nodes) => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes)));

		[Fact]
		public void WindowLoadsWithSixSizedColumnsAndIconLists()
		{
			WithWindow(form =>
			{
				ListView list = Get<ListView>(form, "messageListView");
				Assert.Equal(6, list.Columns.Count);
				Assert.Equal(list.Columns[0].Width * 4, list.Columns[5].Width);
				Assert.NotNull(Get<IconListManager>(form, "iconListManager"));
				Assert.NotNull(Get<ListView>(form, "attachmentListView").SmallImageList);
			});
		}

		[Fact]
		public void OpenFilesShowsOneRootPerFileWithFoldersIconsCountsAndCategoryTrees()
		{
			// The second store has only an empty Inbox, so only its root is checked.
			string a = WriteStore("a.pst"), b = WriteStore("b.ost", "<store name='B'><folder name='Inbox' class='IPF.Note'/></store>");
			WithWindow(form =>
			{
				OpenFiles(form, a, b);
				TreeView tree = Get<TreeView>(form, "folderTreeView");
				Assert.Equal(new[] { a, b }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				TreeNode inbox = tree.Nodes[0].Nodes[0];
				// Each count is the folder's own messages: Inbox shows 2, not 3, because the
				// message in Sub is counted on Sub.
				Assert.Equal("Inbox  (2)", inbox.Text);
				Assert.Equal(5, inbox.ImageIndex);
				Assert.Equal("Sub  (1)", inbox.Nodes[0].Text);
				Assert.Equal(8, Node(tree, "Contacts").ImageIndex);
				Assert.True(inbox.Nodes[0].Checked);
				Assert.NotNull(Node(Get<TreeView>(form, "mailTreeView"), "Sub"));
				// The mail tree holds no contact folder, so the lookup finds nothing and First
				// throws.
				Assert.Throws<InvalidOperationException>(() => Node(Get<TreeView>(form, "mailTreeView"), "Contacts"));
				Assert.NotNull(Node(Get<TreeView>(form, "contactsTreeView"), "Contacts"));
				Assert.NotNull(Node(Get<TreeView>(form, "calendarTreeView"), "Calendar"));
				Assert.NotNull(Node(Get<TreeView>(form, "tasksTreeView"), "Tasks"));
			});
		}

		[Fact]
		public void AnUnreadableFileIsReportedAMissingOneIsSkippedAndTheOthersLoad()
		{
			string bad = WriteStore("bad.pst", "not a store"), good = WriteStore("good.pst");
			WithWindow(form =>
			{
				var messages = new List<string>();
				// The missing path sits between the two real files. Only the unreadable file
				// should add an entry to messages.
				Dialogs.Drive(form, () => OpenFiles(form, bad, Path.Combine(Path.GetDirectoryName(bad), "missing.ost"), good), dialog => { }, messages, new List<Type>());
				Assert.Single(messages);
				TreeView tree = Get<TreeView>(form, "folderTreeView");
				// The unreadable file still gets an empty root, while the missing file gets none.
				Assert.Equal(new[] { bad, good }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Empty(tree.Nodes[0].Nodes);
				// The four top-level folders of the sample store are Inbox, Contacts, Calendar and
				// Tasks.
				Assert.Equal(4, tree.Nodes[1].Nodes.Count);
				Assert.NotNull(Node(Get<TreeView>(form, "contactsTreeView"), "Contacts"));
			});
		}

		[Fact]
		public void UntickingAFolderUnticksItsSubfolders()
		{
			WithWindow(form =>
			{
				OpenFiles(form, WriteStore("a.pst"));
				TreeNode inbox = Node(Get<TreeView>(form, "folderTreeView"), "Inbox");
				// Setting Checked from code raises the tree's AfterCheck event just as a click
				// does, so the cascade runs without a mouse.
				inbox.Checked = false;
				Assert.False(inbox.Nodes[0].Checked);
			});
		}

		[Fact]
		public void SelectingAFolderListsItsMessagesAndSelectingOneShowsIt()
		{
			WithWindow(form =>
			{
				OpenFiles(form, WriteStore("a.pst"));
				TreeView tree = Get<TreeView>(form, "folderTreeView");
				// Setting SelectedNode raises AfterSelect, which is how the message list gets
				// filled here.
				tree.SelectedNode = Node(tree, "Inbox");
				BrightIdeasSoftware.ObjectListView list = Get<BrightIdeasSoftware.ObjectListView>(form, "messageListView");
				clsMessageHeader[] rows = list.Objects.Cast<clsMessageHeader>().ToArray();
				// Rows are numbered from zero in folder order, and the message in Sub is not
				// listed.
				Assert.Equal(new[] { 0, 1 }, rows.Select(r => r.szNo));
				Assert.Equal("Ann <ann@example.com>", rows[0].szFrom);
				Assert.Equal("IPM.Note", rows[0].szTYPE);
				// The date is compared in the current culture's default format, so the check holds
				// on any locale.
				Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5).ToString(), rows[0].szDate);
				// Only the row with an attachment gets an image. The plain message gets -1.
				Assert.Equal(new object[] { S.CJdkwRS9Nb(53946), -1 }, rows.Select(r => Get<BrightIdeasSoftware.OLVColumn>(form, "attachmentColumn").ImageGetter(r)));

				list.SelectedIndices.Add(0);
				// Each recipient line is the name, a tab, the address and a CRLF.
				Assert.Equal(new[] { "Ann <ann@example.com>", "Hello", rows[0].szDate, "Bob\tbob@example.com\r\n", "Cy\tcy@example.com\r\n" },
					new[] { "fromTextBox", "subjectTextBox", "dateTextBox", "toTextBox", "ccTextBox" }.Select(n => Get<TextBox>(form, n).Text));
				ListViewItem attachment = Get<ListView>(form, "attachmentListView").Items.Cast<ListViewItem>().Single();
				Assert.Equal("a.txt", attachment.Text);
				Assert.True(attachment.ImageIndex >= 0);
				// The XML's &amp;amp; arrives in the body as &amp; and is shown as a plain "&".
				// The script's text must not appear.
				Assert.Contains("Hi & bye", Preview(form));
				Assert.DoesNotContain("shown", Preview(form));

				// Appointment and contact items preview their properties as NAME=value text.
				tree.SelectedNode = Node(tree, "Calendar");
				list.SelectedIndices.Add(0);
				Assert.Contains("LOCATION=Room 1", Preview(form));
				tree.SelectedNode = Node(tree, "Contacts");
				list.SelectedIndices.Add(0);
				Assert.Contains("COMPANY NAME=Acme", Preview(form));
			});
		}

		[Fact]
		public void ProgressWindowAbortStopsTheWorkerWhoseEndClosesIt()
		{
			OnUiThread(() =>
			{
				// The window doubles as the worker's IProgressCallback. The test ends only if
				// ShowDialog returns, which needs End to close the window.
				ProgressWindow window = new ProgressWindow();
				int steps = 0;
				ThreadPool.QueueUserWorkItem(state =>
				{
					IProgressCallback progress = (IProgressCallback)state;
					progress.Begin(0, 10);
					// Stepping modulo ten keeps each value inside the 0 to 10 range given to
					// Begin.
					while (!progress.IsAborting) { progress.StepTo(++steps % 10); Thread.Sleep(10); }
					progress.End();
				}, window);
				// Once abort is clicked, IsAborting turns true, and the worker leaves its loop and
				// calls End.
				WhenOpen<ProgressWindow>(w => Get<Button>(w, "abortButton").PerformClick());
				window.ShowDialog();
				Assert.True(steps > 0);
			});
		}

		/// <summary>
		/// The preview text lives in the browser's single child TextBox, and Single fails if there
		/// is not exactly one.
		/// </summary>
		private static string Preview(OSTConverter form) => Get<WebBrowser>(form, "previewBrowser").Controls.OfType<TextBox>().Single().Text;

		[Fact]
		public void TheChosenBandsTreeAndFolderListGoToExportGmailAndOffice365()
		{
			WithWindow(form =>
			{
				OpenFiles(form, WriteStore("a.pst"));
				Guifreaks.NavigationBar.NaviBar bar = Get<Guifreaks.NavigationBar.NaviBar>(form, "naviBar");
				// Band 2 makes the contacts tree and its folder list the current choice.
				bar.ActiveBand = bar.Bands[2];
				TreeView contacts = Get<TreeView>(form, "contactsTreeView");
				List<clsFolderList> contactFolders = Get<List<clsFolderList>>(form, "contactsFolderList");
				Assert.Equal("Contacts", contactFolders.Single().folderInfo.DisplayName);
				var seen = new List<object>();

				// Each dialog records the three objects it was given and closes at once.
				WhenOpen<ExportData>(d => { seen.Add(d.treeView); seen.Add(d.FolderList); seen.Add(d.sourceFileListData); d.Close(); });
				Get<Button>(form, "exportButton").PerformClick();

				// GetUninitializedObject builds the ImapClient without running a constructor, so
				// no connection is made. Setting isConnected lets the Gmail button proceed.
				form.imap_client = (Aspose.Email.Clients.Imap.ImapClient)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(Aspose.Email.Clients.Imap.ImapClient));
				Set(form, "isConnected", true);
				WhenOpen<MigrateToGmail>(d => { seen.Add(d.treeView); seen.Add(d.FolderList); seen.Add(d.sourceFileListData); d.Close(); });
				Get<Button>(form, "gmailButton").PerformClick();

				// A fresh ExchangeService gives the Office 365 button a service object to pass on.
				form.exservices = new Microsoft.Exchange.WebServices.Data.ExchangeService();
				WhenOpen<MigrateToOffice365>(d => { seen.Add(d.treeView); seen.Add(d.FolderList); seen.Add(d.sourceFileListData); d.Close(); });
				Get<Button>(form, "office365Button").PerformClick();

				// All three dialogs must receive the same instances, in order: the contacts tree,
				// its folder list and the form's file list.
				Assert.Equal(Enumerable.Repeat(new object[] { contacts, contactFolders, form.sourceFileListData }, 3).SelectMany(x => x), seen);
			});
		}
	}
}
