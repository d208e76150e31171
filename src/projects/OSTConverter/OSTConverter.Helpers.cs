using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// The band category and the small members the window's other parts call: the dialogs' close
	/// handlers, the scratch folder and the message grid refill.
	/// </summary>
	public partial class OSTConverter
	{
		private string selectedFolderClass;

		/// <summary>
		/// The band category. bandChanged writes it and ExportButton_Click/Office365Button_Click compare it with plain
		/// values; GmailButton_Click compares selectedCategory with hidden ids. Each band value is
		/// paired, by structure, with the id of the GmailButton_Click branch that picks the same tree
		/// and folder list; no text is decoded.
		/// </summary>
		private string activeBandCategory { get => bandCategory; set { bandCategory = value; selectedCategory = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(GmailCategoryIds.TryGetValue(value, out int id) ? id : 53860); } }
		private string bandCategory;
		private static readonly Dictionary<string, int> GmailCategoryIds = new Dictionary<string, int> { { "outlook", 53934 }, { "gmail", 47952 }, { "yahoo", 47480 }, { "aol", 47826 }, { "icloud", 47870 }, { "amazon", 47520 } };

		private void Office365Login_FormClosed(object sender, FormClosedEventArgs e) => new Office365LoginScope { owner = this, loginForm = sender as EWS_Office365Login }.OnLoginClosed(sender, e);
		private void MigrateClosed(object sender, FormClosedEventArgs e) => new Office365MigrationScope { migrationForm = sender as MigrateToOffice365 }.OnMigrationClosed(sender, e);
		private void ExportData_FormClosed(object sender, FormClosedEventArgs e) => EmptyClosedHandler.Instance.OnClosed(sender, e);

		/// <summary>Makes the scratch folder BrowseButton_Click makes, if it is not set yet.</summary>
		private void makeTempFolder() { if (string.IsNullOrEmpty(tempPath)) Directory.CreateDirectory(tempPath = Path.Combine(Path.GetTempPath(), "SPD")); }

		/// <summary>Nothing in this window shows such counts or trees.</summary>
		private void checkForSuccessFailureTotalCount() { }
		private void makeRecipientAndAttachmentTreeData() { }

		/// <summary>Refills the given message grid with the current folder's headers.</summary>
		private void FillDataGrid(BrightIdeasSoftware.ObjectListView grid) { grid.ClearObjects(); if (selectedFolder?.MessageHeaderList != null) grid.AddObjects(selectedFolder.MessageHeaderList); }

		/// <summary>Nothing beyond its name says what it does; its only caller is never wired.</summary>
		private void toExtractedOST() { }
	}
}
