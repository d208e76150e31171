/*
 * Each test drives the export dialog end to end. It writes an XML storage file into a new temp
 * folder, and Export opens that file in the main window, unticks Sent, and fills in the dialog's
 * format row and destination. Export then calls the dialog's export handler and pumps the message
 * loop until the browse button is enabled again. A timer closes every other modal form and records
 * its caption. The dialog is kept in the static Result, so tests can read its report list, status
 * label and tabs after it has closed. The tests then check the files under out and, for PST,
 * reopen the written store with Aspose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Storage.Pst;
using QuameDor.projects.OSTConverter;
using Xunit;
using static QuameDor.Tests.Support;

namespace QuameDor.Tests
{
	/// <summary>The export dialog as the main window opens it (its Export button, OSTConverter.ExportButton_Click), on a storage file the test writes.</summary>
	public class ExportTests
	{
		/// <summary>
		/// {0} receives the Inbox content through string.Format. Sent holds the one message with
		/// subject Secret, which every test expects to be missing because Export unticks Sent.
		/// Empty has no messages. Contacts and Calendar each hold one item of their own class.
		/// </summary>
		const string Store = "<store name=\"Mail\">"
			+ "<folder name=\"Inbox\" class=\"IPF.Note\">{0}</folder>"
			+ "<folder name=\"Sent\" class=\"IPF.Note\"><message><prop name=\"Subject\">Secret</prop></message></folder>"
			+ "<folder name=\"Empty\" class=\"IPF.Note\"/>"
			+ "<folder name=\"Contacts\" class=\"IPF.Contact\"><message class=\"IPM.Contact\"><prop name=\"NameInfo.DisplayName\">Ann Lee</prop><prop name=\"NameInfo.GivenName\">Ann</prop><prop name=\"NameInfo.Surname\">Lee</prop></message></folder>"
			+ "<folder name=\"Calendar\" class=\"IPF.Appointment\"><message class=\"IPM.Appointment\"><prop name=\"Subject\">Meet</prop><prop name=\"StartDate\">2024-01-02T10:00:00</prop><prop name=\"EndDate\">2024-01-02T11:00:00</prop></message></folder>"
			+ "</store>";

		/// <summary>
		/// The subject is pasted into the XML unescaped, so it must not contain markup characters.
		/// The body becomes "Body of " plus the subject, which the HTML row of the theory looks
		/// for.
		/// </summary>
		static string Mail(string subject) => "<message><prop name=\"Subject\">" + subject + "</prop><prop name=\"SenderEmailAddress\">ann@example.com</prop><prop name=\"Body\">Body of " + subject + "</prop><recipient type=\"To\" name=\"Bob\" address=\"bob@example.com\"/></message>";

		/// <summary>
		/// Hello comes before Second, and the PST test expects them in that order.
		/// </summary>
		static readonly string TwoMails = Mail("Hello") + Mail("Second");

		/// <summary>Opens the storage file in the main window (its open-files button), unticks Sent in its tree and opens the export dialog with
		/// its Export button; there picks the format row and the destination, presses Export and pumps until the worker gives the browse
		/// button back. Returns the captions of the message boxes shown.</summary>
		static List<string> Export(string dir, string inbox, int formatRow, Action<ExportData> options = null, string destination = null, Action<ExportData> whileRunning = null)
		{
			var captions = new List<string>();
			string file = Path.Combine(dir, "src.pst");
			// The source name src gives the PST output its name, out/src.pst, and the split files
			// src(0).pst and src(1).pst.
			File.WriteAllText(file, string.Format(Store, inbox));
			string target = destination ?? Path.Combine(dir, "out");
			// The out folder is created even when target is empty or another path, so Written and
			// the empty-folder check always have a folder to read.
			Directory.CreateDirectory(Path.Combine(dir, "out"));
			OnUiThread(() =>
			{
				var form = new OSTConverter(new Product(), yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(8514));
				form.Show();
				// The handler is set up before the click that opens the dialog, so it is in place
				// when the dialog appears.
				WhenOpen<BrowseLoadDialog>(dialog =>
				{
					// This fills the dialog's list as though the file had been picked.
					// CancelProcess is false, so the main window goes ahead and loads the file.
					dialog.sourceFileListData = new List<sourceFileList> { new sourceFileList { FilePath = file, FileName = Path.GetFileName(file) } };
					dialog.CancelProcess = false;
					dialog.Close();
				});
				Get<Button>(form, "browseButton").PerformClick();
				// The node text is the folder name, two spaces and the item count in brackets.
				// Single throws, failing the test, if no node or more than one node matches.
				Get<TreeView>(form, "folderTreeView").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Sent  (1)").Checked = false;
				WhenOpen<ExportData>(export =>
				{
					// The row number chooses the format: 0 is PST, and the theory's InlineData
					// comments name rows 1 to 8.
					Get<ListView>(export, "formatListView").SelectedIndices.Add(formatRow);
					// What the browse button stores from its folder dialog (ExportData.browseButton_Click).
					Set(export, "SavingPath", target);
					Get<TextBox>(export, "destinationTextBox").Text = target;
					options?.Invoke(export);
					Button exportButton = Get<Button>(export, "exportButton");
					bool done = false;
					// Hooking the status label runs the callback on every status update while the
					// worker runs; the cancel test uses this to press Close partway through.
					if (whileRunning != null)
						Get<Label>(export, "statusLabel").TextChanged += (s, e) => whileRunning(export);
					// This is a WinForms timer, so its Tick runs on the UI thread during DoEvents.
					// The snapshot taken with ToList is needed because closing a form changes
					// Application.OpenForms while it is being walked.
					var closer = new Timer { Interval = 50 };
					closer.Tick += (s, e) =>
					{
						foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !(f is ExportData)).ToList())
						{
							captions.Add(box.Text);
							box.Close();
						}
					};
					closer.Start();
					Call(export, "exportButton_Click", exportButton, EventArgs.Empty);
					// The worker disables the browse button when it starts and enables it again as its last step.
					Button browseButton = Get<Button>(export, "browseButton");
					// done becomes true only when the button changes to enabled, which marks the
					// worker's last step.
					browseButton.EnabledChanged += (s, e) => done = browseButton.Enabled;
					DateTime until = DateTime.Now.AddSeconds(60);
					// With an empty target no wait is made. Otherwise the loop pumps messages
					// every 5 ms for up to 60 seconds.
					while (!done && DateTime.Now < until && target != "")
					{
						Application.DoEvents();
						System.Threading.Thread.Sleep(5);
					}
					closer.Stop();
					// The dialog is stored before Close, so the test can still read its controls
					// after Export returns.
					Result = export;
					export.Close();
				});
				// The dialog this click opens is driven by the WhenOpen handler above.
				Get<Button>(form, "exportButton").PerformClick();
				form.Close();
			});
			return captions;
		}

		/// <summary>
		/// The field is shared by all tests. xUnit runs the tests of one class one at a time, so
		/// each test reads the dialog from its own run.
		/// </summary>
		static ExportData Result;

		/// <summary>
		/// This matches every file under out, in any subfolder, whose name ends with the given id.
		/// </summary>
		static string[] Written(string dir, string extensionId) => Directory.GetFiles(Path.Combine(dir, "out"), "*" + extensionId, SearchOption.AllDirectories);

		/// <summary>
		/// Each row gives the format row, the id the written files end with, and a text that must
		/// appear in at least one of them.
		/// </summary>
		[Theory]
		[InlineData(1, "48872", "Hello")] // MSG
		[InlineData(2, "29202", "Subject: Hello")] // EML
		[InlineData(3, "49236", "Subject: Hello")] // EMLX
		[InlineData(5, "49210", "Subject: Second")] // MBOX
		[InlineData(6, "5076", "Body of Hello")] // HTML
		[InlineData(7, "43316", "Ann")] // VCF
		[InlineData(8, "30850", "Meet")] // ICS
		public void ExportsTheTickedFoldersInTheChosenFormat(int formatRow, string extensionId, string expected)
		{
			string dir = NewTempDir();
			Export(dir, TwoMails, formatRow);
			string[] files = Written(dir, extensionId);
			Assert.NotEmpty(files);
			// Each file is decoded both as UTF-8 and as UTF-16, so the expected text is found
			// whichever of the two encodings the format writes.
			string all = string.Join("\n", files.Select(f => Encoding.UTF8.GetString(File.ReadAllBytes(f)) + Encoding.Unicode.GetString(File.ReadAllBytes(f))));
			Assert.Contains(expected, all);
			Assert.DoesNotContain("Secret", all);
			// No path under out may name Sent, which was unticked, or Empty, which is skipped when
			// its option is left as the dialog sets it.
			Assert.DoesNotContain(Directory.GetFileSystemEntries(Path.Combine(dir, "out"), "*", SearchOption.AllDirectories), p => p.Contains("Sent") || p.Contains("Empty"));
		}

		[Fact]
		public void PstExportReopensWithTheTickedFoldersAndLogsEachFolder()
		{
			string dir = NewTempDir();
			Export(dir, TwoMails, 0);
			using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dir, "out", "src.pst")))
			{
				var folders = pst.RootFolder.GetSubFolders().ToDictionary(f => f.DisplayName);
				// Inbox must hold exactly Hello then Second, in that order.
				Assert.Equal(new[] { "Hello", "Second" }, folders["Inbox"].EnumerateMessages().Select(m => pst.ExtractMessage(m).Subject));
				Assert.Single(folders["Contacts"].EnumerateMessages());
				Assert.False(folders.ContainsKey("Sent"));
				Assert.False(folders.ContainsKey("Empty"));
			}
			var rows = Get<ListView>(Result, "reportListView");
			// The report list is read through reflection on its Objects property, because Get
			// gives it here only as a ListView.
			var log = ((System.Collections.IEnumerable)rows.GetType().GetProperty("Objects").GetValue(rows)).Cast<savingLogProgress>().ToList();
			// There is one log row per exported folder, in export order. Sent and Empty have no
			// rows, and each count is the folder's number of items (2, 1, 1).
			Assert.Equal(new[] { "Inbox", "Contacts", "Calendar" }, log.Select(r => r.folder_path.Split('\\').Last()));
			Assert.Equal(new long[] { 2, 1, 1 }, log.Select(r => r.saved_message_count));
			Assert.Equal(new long[] { 2, 1, 1 }, log.Select(r => r.loaded_message_count));
			// The worker's ending: the final status, then the settings tab with a usable browse button for the next export.
			Assert.Equal("49250", Get<Label>(Result, "statusLabel").Text);
			Assert.True(Get<Button>(Result, "browseButton").Enabled && Get<TabControl>(Result, "tabControl").SelectedTab == Get<TabPage>(Result, "settingsTabPage"));
		}

		[Fact]
		public void EmptyFoldersAreExportedWhenTheSkipOptionIsCleared()
		{
			string dir = NewTempDir();
			// The option sits in the panel that only the PST row enables.
			Export(dir, TwoMails, 0, export => Get<CheckBox>(export, "skipEmptyFoldersCheckBox").Checked = false);
			using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dir, "out", "src.pst")))
				Assert.Contains(pst.RootFolder.GetSubFolders(), f => f.DisplayName == "Empty");
		}

		[Fact]
		public void TheEditionTheProgramStartsWithCapsEachFolderAt30Items()
		{
			string dir = NewTempDir();
			// There are 31 messages exported as EML (row 2). Only 30 files carry Inbox in their
			// name, which shows the one-message overflow is dropped.
			Export(dir, string.Concat(Enumerable.Range(1, 31).Select(i => Mail("M" + i + "x"))), 2);
			Assert.Equal(30, Written(dir, "29202").Count(f => Path.GetFileName(f).Contains("Inbox")));
		}

		[Fact]
		public void SplitPstStartsANumberedFileOnceTheSizeIsReached()
		{
			string dir = NewTempDir();
			// 30 messages, the last with 100 MiB attached (the smallest size of the list), then one more.
			string big = "<message><prop name=\"Subject\">Big</prop><attachment name=\"a.bin\">" + Convert.ToBase64String(new byte[100 * 1024 * 1024]) + "</attachment></message>";
			// The 29 small messages plus Big make 30. Last is the 31st, so it should land in a
			// second numbered file.
			string inbox = string.Concat(Enumerable.Range(1, 29).Select(i => Mail("M" + i))) + big + Mail("Last");
			Export(dir, inbox, 0, export =>
			{
				Get<CheckBox>(export, "splitCheckBox").Checked = true;
				Get<ComboBox>(export, "splitSizeComboBox").SelectedIndex = 0;
			});
			// Once splitting is on, the first file is numbered (0) and the file after the size is
			// reached is numbered (1). That second file must again have an Inbox folder.
			Assert.True(File.Exists(Path.Combine(dir, "out", "src(0).pst")));
			using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dir, "out", "src(1).pst")))
				Assert.Contains(pst.RootFolder.GetSubFolders(), f => f.DisplayName == "Inbox");
			// Only this test removes its folder, as it holds over 100 MiB of data.
			Directory.Delete(dir, true);
		}

		[Fact]
		public void CloseDuringTheExportCancelsIt()
		{
			string dir = NewTempDir();
			bool closed = false;
			// The x suffix keeps each subject from being part of another. For example, "M2" is
			// contained in "M20", but "M2x" is not contained in "M20x". Close is pressed once,
			// when the status first names M2x.
			Export(dir, string.Concat(Enumerable.Range(1, 20).Select(i => Mail("M" + i + "x"))), 2, whileRunning: export =>
			{
				if (!closed && Get<Label>(export, "statusLabel").Text.Contains("M2x"))
				{
					closed = true;
					Get<Button>(export, "closeButton").PerformClick();
				}
			});
			// Only M1x and M2x are written, so the message in progress when Close was pressed
			// still finishes.
			Assert.Equal(2, Written(dir, "29202").Length);
		}

		[Fact]
		public void WithoutADestinationItSaysSoAndExportsNothing()
		{
			string dir = NewTempDir();
			// An empty destination must raise exactly one message box, captioned Error, and must
			// start no export, leaving out empty and the report list without rows.
			List<string> captions = Export(dir, TwoMails, 2, destination: "");
			Assert.Equal(new[] { "Error" }, captions);
			Assert.Empty(Directory.GetFileSystemEntries(Path.Combine(dir, "out")));
			Assert.Equal(0, Get<ListView>(Result, "reportListView").Items.Count);
		}

		[Fact]
		public void PstExportGivesAFolderBelowACreatedParentItsOwnClass()
		{
			string dir = NewTempDir();
			// The empty Inbox(Primary) is skipped, so the walk to Plans creates it first.
			Export(dir, Mail("Hello") + "<folder name=\"Inbox(Primary)\" class=\"IPF.Note\"><folder name=\"Plans\" class=\"IPF.Appointment\"><message class=\"IPM.Appointment\"><prop name=\"Subject\">Plan</prop></message></folder></folder>", 0);
			using (PersonalStorage pst = PersonalStorage.FromFile(Path.Combine(dir, "out", "src.pst")))
				Assert.Equal("IPF.Appointment", pst.RootFolder.GetSubFolders().Single(f => f.DisplayName == "Inbox").GetSubFolders().Single().GetSubFolders().Single().ContainerClass);
		}
	}
}
