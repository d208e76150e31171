/*
 * Runs the Office 365 migration end to end as xUnit tests. RunOffice365 points
 * OSTCONVERTER_EWS_ROOT at a fresh temp directory, writes an XML store into a .pst file and opens
 * the main window on the UI thread. It then clicks the Office 365 button once per run while a
 * callback answers each form that opens: it logs in, maps the file to Bob's mailbox, starts the
 * import and closes the finished form. The messages and opened lists collect what was shown, and
 * the tests check the folders, folder classes and items written under that root.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuameDor.projects.OSTConverter;
using Xunit;
using static QuameDor.Tests.Support;

namespace QuameDor.Tests
{
	/// <summary>The Office 365 job: main window → EWS_Office365Login → MigrateToOffice365 → EWS_Mapping → Import, into the EWS stand-in's tree.</summary>
	public class Office365MigrationTests
	{
		/// <summary>
		/// Admin signs in and Bob is the mailbox the file is mapped to, so nothing may land under
		/// Admin.
		/// </summary>
		const string Admin = "admin@contoso.com", Bob = "bob@contoso.com";

		/// <summary>
		/// Inbox holds a nested Projects folder, and Contacts, Calendar and Tasks hold one item
		/// each, so every folder class is imported once.
		/// </summary>
		static readonly string Store = "<store name=\"Data\">"
			+ "<folder name=\"Inbox\" class=\"IPF.Note\"><message><prop name=\"Subject\">Hello</prop><prop name=\"SenderEmailAddress\">ann@example.com</prop><prop name=\"DeliveryTime\">2024-01-02T03:04:05</prop><prop name=\"Body\">Hi Bob</prop></message>"
			+ "<folder name=\"Projects\" class=\"IPF.Note\"><message><prop name=\"Subject\">Plan</prop></message></folder></folder>"
			+ "<folder name=\"Contacts\" class=\"IPF.Contact\"><message class=\"IPM.Contact\"><prop name=\"Subject\">Ann Lee</prop><prop name=\"NameInfo.DisplayName\">Ann Lee</prop><prop name=\"ProfessionalInfo.CompanyName\">Acme</prop></message></folder>"
			+ "<folder name=\"Calendar\" class=\"IPF.Appointment\"><message class=\"IPM.Appointment\"><prop name=\"Subject\">Meet</prop><prop name=\"StartDate\">2024-01-02T10:00:00</prop><prop name=\"EndDate\">2024-01-02T11:00:00</prop></message></folder>"
			+ "<folder name=\"Tasks\" class=\"IPF.Task\"><message class=\"IPM.Task\"><prop name=\"Subject\">Do it</prop></message></folder></store>";

		/// <summary>
		/// Clicks the Office 365 button <c>runs</c> times; the user logs in (first click only), maps the file to Bob's mailbox in
		/// EWS_Mapping, presses Import and closes the migration form when it is done. Returns the EWS stand-in's tree.
		/// </summary>
		static string RunOffice365(string password, int runs, List<string> messages, List<Type> opened)
		{
			string ews = NewTempDir();
			// Set before any form opens, so the import writes into ews.
			Environment.SetEnvironmentVariable("OSTCONVERTER_EWS_ROOT", ews);
			OnUiThread(() =>
			{
				string file = Path.Combine(NewTempDir(), "data.pst");
				File.WriteAllText(file, Store);
				var main = Dialogs.MainWindow(file);
				for (int run = 0; run < runs; run++)
				{
					// Reset on each run: MigrateToOffice365 is met three times per run, and these
					// flags choose between mapping, importing and closing.
					bool mapped = false, started = false;
					Dialogs.Drive(main, () => Call(main, "Office365Button_Click", null, EventArgs.Empty), form =>
					{
						if (form is EWS_Office365Login login)
						{
							// Once any message has been shown, such as a rejected login, the next
							// login dialog is closed instead of being filled in again, which ends
							// the run.
							if (messages.Count > 0)
							{
								login.Close();
								return;
							}
							Get<TextBox>(login, "txtUser").Text = Admin;
							Get<TextBox>(login, "txtPassword").Text = password;
							Call(login, "btnLogin_Click", null, EventArgs.Empty);
						}
						else if (form is EWS_Mapping mapping)
						{
							Assert.Equal(file, Get<Label>(mapping, "lblFile").Text);
							// Before it is changed, the combo box must preselect the mailbox
							// already stored for the file.
							Assert.Equal(main.sourceFileListData[0].Mailbox, Get<ComboBox>(mapping, "cmbMailbox").SelectedItem);
							Get<ComboBox>(mapping, "cmbMailbox").SelectedItem = Bob;
							Call(mapping, "btnOK_Click", null, EventArgs.Empty);
						}
						else if (form is MigrateToOffice365 migration && !mapped)
						{
							mapped = true;
							// A second mailbox of the tenant besides the signed-in account, to map the file to.
							if (!migration.MailBoxList.Contains(Bob))
								migration.MailBoxList.Add(Bob);
							Call(migration, "btnColMapping_Click", null, EventArgs.Empty);
						}
						else if (form is MigrateToOffice365 ready && !started)
						{
							started = true;
							// The choice made in EWS_Mapping must have been written back to the
							// file's entry before the import starts.
							Assert.Equal(Bob, main.sourceFileListData[0].Mailbox);
							Call(ready, "btnImport_Click", null, EventArgs.Empty);
						}
						else if (form is MigrateToOffice365 done && Get<Button>(done, "btnCancel").Text == LanguageTxt.GetText(11904))
							done.Close();
					}, messages, opened);
				}
			});
			return ews;
		}

		[Fact]
		public void ImportsEachFolderWithItsClassAndEachItemIntoTheMappedMailboxAndFindsTheFoldersAgain()
		{
			var messages = new List<string>();
			var opened = new List<Type>();
			string ews = RunOffice365("secret", 2, messages, opened);

			Assert.Empty(messages);
			Assert.Equal(new[] { typeof(EWS_Office365Login), typeof(MigrateToOffice365), typeof(EWS_Mapping) }, opened);
			// The signed-in account's own mailbox gets nothing.
			Assert.False(Directory.Exists(Path.Combine(ews, Admin, "data")));
			// The path is the file name, then the folder path below the store's root (hidden id 52440, which would drop the root's name, is not decoded).
			string top = Path.Combine(ews, Bob, "data", "Top of Personal Folders");
			// Folders ending in .attachments are skipped. Each remaining folder must hold a
			// .folderclass file, or ReadAllText throws and the test fails.
			var folders = Directory.GetDirectories(top, "*", SearchOption.AllDirectories).Where(d => !d.EndsWith(".attachments"))
				.ToDictionary(d => d.Substring(top.Length + 1), d => File.ReadAllText(Path.Combine(d, ".folderclass")));
			Assert.Equal(new Dictionary<string, string> { { "Inbox", "IPF.Note" }, { "Inbox/Projects", "IPF.Note" }, { "Contacts", "IPF.Contact" }, { "Calendar", "IPF.Appointment" }, { "Tasks", "IPF.Task" } }, folders);
			// Two runs: each message is stored once per run, in the folder the second run found again.
			foreach (var folder in new Dictionary<string, string> { { "Inbox", "Hello" }, { "Inbox/Projects", "Plan" }, { "Contacts", "Ann Lee" }, { "Calendar", "Meet" }, { "Tasks", "Do it" } })
			{
				// Every file except .folderclass counts as an item.
				string[] items = Directory.GetFiles(Path.Combine(top, folder.Key)).Where(f => !f.EndsWith(".folderclass")).Select(File.ReadAllText).ToArray();
				// One copy per run, so two runs give two items.
				Assert.Equal(2, items.Length);
				Assert.All(items, item => Assert.Contains("Subject: " + folder.Value, item));
			}
			string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(top, "Inbox"), "*.eml")[0]);
			// The DeliveryTime property of the message (2024-01-02T03:04:05) is written as
			// extended property 0x0E06 in SystemTime form.
			Assert.Contains("ExtendedProperty-0x0E06-SystemTime: 2024-01-02T03:04:05\r\n", mail);
			Assert.Contains("ExtendedProperty-0x0E07-Integer: 1\r\n", mail);
			Assert.Contains("ann@example.com", mail);
			Assert.Contains("Hi Bob", mail);
		}

		[Fact]
		public void EmptyPasswordIsReportedByTheLoginDialogAndNoMigrationOpens()
		{
			var messages = new List<string>();
			var opened = new List<Type>();
			// An empty password with a single run.
			RunOffice365("", 1, messages, opened);

			// Exactly one message, and no form opens after the login dialog.
			Assert.Single(messages);
			Assert.Equal(new[] { typeof(EWS_Office365Login) }, opened);
		}
	}
}
