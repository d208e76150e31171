/*
 * A modal file picker whose list box and private chosen list change together, so one index names
 * the same file in both. Load copies the caller's list in, the Add and Remove buttons edit both
 * lists side by side, and the Load button copies chosen back out to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// Lets the user choose the mailbox storage files (.ost, .pst) to open. The caller hands in its
	/// file list; on Load the dialog hands back the chosen list (FilePath = full path, FileName = bare
	/// name) with CancelProcess false. Closing it any other way leaves CancelProcess true and the list
	/// as it was. PSTFilePath is the last file added; EDBTempPath the scratch folder.
	/// </summary>
	public class BrowseLoadDialog : Form
	{
		/// <summary>
		/// Kept at the same indexes as the fileListBox rows; removeButton_Click relies on that to
		/// drop one entry from both by a single index.
		/// </summary>
		private readonly List<sourceFileList> chosen = new List<sourceFileList>();

		private ListBox fileListBox;

		private Button addButton;

		private Button removeButton;

		private Button loadButton;

		private Button cancelButton;

		public BrowseLoadDialog()
		{
			InitializeComponent();
			// Stays true unless loadButton_Click runs, so the Cancel button, Escape and the close
			// box all read as cancelled.
			CancelProcess = true;
			EDBTempPath = Path.Combine(Path.GetTempPath(), "SPD");
		}

		public List<sourceFileList> sourceFileListData { get; set; }

		public bool CancelProcess { get; set; }

		public string PSTFilePath { get; set; }

		public string EDBTempPath { get; set; }

		private void BrowseLoadDialog_Load(object sender, EventArgs e)
		{
			if (sourceFileListData != null)
			{
				foreach (sourceFileList file in sourceFileListData)
				{
					chosen.Add(file);
					fileListBox.Items.Add(file.FilePath);
				}
			}
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Multiselect = true;
				dialog.Filter = "Outlook data files (*.ost;*.pst)|*.ost;*.pst|All files (*.*)|*.*";
				if (dialog.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				foreach (string path in dialog.FileNames)
				{
					string fullPath = Path.GetFullPath(path);
					// Duplicates are matched on the full path text with plain string equality, so
					// a file already listed, or picked twice in one go, is skipped, and a path
					// that differs only in letter case is not.
					if (fileListBox.Items.Contains(fullPath))
					{
						continue;
					}
					sourceFileList file = new sourceFileList();
					file.FilePath = fullPath;
					file.FileName = Path.GetFileName(fullPath);
					chosen.Add(file);
					fileListBox.Items.Add(fullPath);
					// Ends as the last new path added in this pick; skipped duplicates leave it
					// unchanged.
					PSTFilePath = fullPath;
				}
			}
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			int index = fileListBox.SelectedIndex;
			// SelectedIndex is -1 when no row is selected, and then both lists stay untouched.
			if (index >= 0)
			{
				chosen.RemoveAt(index);
				fileListBox.Items.RemoveAt(index);
			}
		}

		private void loadButton_Click(object sender, EventArgs e)
		{
			// A copy, so the caller's list is separate from the dialog's own.
			sourceFileListData = new List<sourceFileList>(chosen);
			CancelProcess = false;
			DialogResult = DialogResult.OK;
			Close();
		}

		private void InitializeComponent()
		{
			fileListBox = new ListBox();
			addButton = new Button();
			removeButton = new Button();
			loadButton = new Button();
			cancelButton = new Button();
			SuspendLayout();
			fileListBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			fileListBox.HorizontalScrollbar = true;
			fileListBox.Location = new Point(12, 12);
			fileListBox.Size = new Size(456, 186);
			addButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			addButton.Location = new Point(12, 210);
			addButton.Size = new Size(90, 26);
			addButton.Text = "Add files...";
			addButton.Click += addButton_Click;
			removeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			removeButton.Location = new Point(108, 210);
			removeButton.Size = new Size(90, 26);
			removeButton.Text = "Remove";
			removeButton.Click += removeButton_Click;
			loadButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			loadButton.Location = new Point(297, 210);
			loadButton.Size = new Size(82, 26);
			loadButton.Text = "Load";
			loadButton.Click += loadButton_Click;
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point(386, 210);
			cancelButton.Size = new Size(82, 26);
			cancelButton.Text = "Cancel";
			AcceptButton = loadButton;
			CancelButton = cancelButton;
			ClientSize = new Size(480, 248);
			Controls.Add(fileListBox);
			Controls.Add(addButton);
			Controls.Add(removeButton);
			Controls.Add(loadButton);
			Controls.Add(cancelButton);
			MinimizeBox = false;
			ShowInTaskbar = false;
			Text = "Open mailbox files";
			Load += BrowseLoadDialog_Load;
			ResumeLayout(false);
		}
	}
}
