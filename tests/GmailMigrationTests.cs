/*
 * Tests the Gmail migration end to end against a real Dovecot server on the loopback address.
 * DovecotServer starts that server through a bash script on a free port, and the class fixture
 * shares it across both tests. Dialogs.Drive clicks a main-window button on the UI thread while a
 * timer plays the user in every modal dialog the click opens. RunGmail builds a small XML store,
 * unticks one folder and scripts the login and migration dialogs, including a stop and a restart.
 * The tests then read the mailbox back with MailKit, or check that a wrong password ends at the
 * login dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using MailKit;
using QuameDor.projects.OSTConverter;
using Xunit;
using static QuameDor.Tests.Support;

namespace QuameDor.Tests
{
	/// <summary>A throwaway Dovecot (tests/dovecot.sh) on 127.0.0.1 at a free port, with one passwd-file user.</summary>
	public sealed class DovecotServer : IDisposable
	{
		public const string User = "ann@example.com", Password = "secret";
		public readonly string Dir = NewTempDir();
		public readonly int Port;
		/// <summary>
		/// The script is found three directory levels above the folder holding the test assembly.
		/// </summary>
		static readonly string Script = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(new Uri(typeof(DovecotServer).Assembly.CodeBase).LocalPath), "../../../dovecot.sh"));

		public DovecotServer()
		{
			// Listening on port 0 lets the system pick a free port; the listener is stopped so the
			// server can bind that port itself.
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Run("start " + Dir + " " + Port + " " + User + " " + Password);
		}

		static void Run(string args)
		{
			using (Process p = Process.Start(new ProcessStartInfo("bash", Script + " " + args) { UseShellExecute = false, RedirectStandardError = true }))
			{
				// Standard error is read to the end before waiting, so a full pipe cannot leave
				// both processes waiting on each other.
				string error = p.StandardError.ReadToEnd();
				p.WaitForExit();
				// A non-zero exit throws with the script's error text, so a server that fails to
				// start or stop fails the test run.
				if (p.ExitCode != 0)
					throw new Exception("dovecot.sh " + args + ": " + error);
			}
		}

		public void Dispose() => Run("stop " + Dir);
	}

	/// <summary>
	/// Runs a click of the main window on the UI thread while a timer plays the user in the modal dialogs it opens:
	/// each message box is read and closed, and the topmost other dialog is handed to <c>user</c>.
	/// </summary>
	internal static class Dialogs
	{
		public static void Drive(Form main, Action click, Action<Form> user, List<string> messages, List<Type> opened)
		{
			// A Windows Forms timer ticks through the message loop, and a modal dialog keeps that
			// loop running, so ticks still arrive while click() is blocked in ShowDialog.
			var timer = new Timer { Interval = 100 };
			var watch = Stopwatch.StartNew();
			var busy = new HashSet<Form>();
			Exception failure = null;
			timer.Tick += (s, e) =>
			{
				List<Form> open = Application.OpenForms.Cast<Form>().Where(f => f != main && f.Visible).ToList();
				// Only one message box is handled per tick; the return leaves any further boxes to
				// later ticks.
				foreach (Form box in open.Where(f => f.GetType().Name == "MessageBoxForm"))
				{
					messages.Add(Get<string>(box, "msgbox_text"));
					box.Close();
					return;
				}
				if (open.Count == 0)
					return;
				// Each type that reaches the top is recorded once, in the order first seen; the
				// tests compare this list exactly.
				if (!opened.Contains(open.Last().GetType()))
					opened.Add(open.Last().GetType());
				// After 60 seconds, or once a step has thrown, every open dialog is closed on each
				// tick so click() can return.
				if (watch.Elapsed.TotalSeconds > 60 || failure != null)
					open.ForEach(f => f.Close());
				// A form whose step is still running is not handed to the user callback a second
				// time.
				if (watch.Elapsed.TotalSeconds > 60 || failure != null || busy.Contains(open.Last()))
					return;
				// Run after this tick returns, so the timer keeps ticking inside any dialog the step opens.
				Form top = open.Last();
				busy.Add(top);
				top.BeginInvoke((MethodInvoker)delegate
				{
					try { user(top); }
					catch (Exception ex) { failure = ex; }
					finally { busy.Remove(top); }
				});
			};
			timer.Start();
			click();
			timer.Dispose();
			// A failure caught inside a dialog step is rethrown here, after the click has
			// returned.
			if (failure != null)
				throw new Exception("dialog step failed", failure);
		}

		/// <summary>The main window with one source file read into its folder tree, as the browse path's worker does (LoadSourceFiles).</summary>
		public static global::QuameDor.projects.OSTConverter.OSTConverter MainWindow(string file)
		{
			var main = new global::QuameDor.projects.OSTConverter.OSTConverter(new Product(), yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(8514));
			var source = new sourceFileList { FilePath = file, FileName = Path.GetFileName(file) };
			main.sourceFileListData.Add(source);
			// The ProgressWindow is never shown, so its Run method only queues the worker's
			// progress calls in its pending list.
			Call(main, "LoadSourceFiles", new ProgressWindow());
			return main;
		}
	}

	/// <summary>The Gmail job: main window → IMAPLogin → MigrateToGmail → Start, against a real local Dovecot.</summary>
	public class GmailMigrationTests : IClassFixture<DovecotServer>
	{
		readonly DovecotServer server;
		public GmailMigrationTests(DovecotServer server) { this.server = server; }

		static string Mail(string subject) => "<message><prop name=\"Subject\">" + subject + "</prop><prop name=\"SenderEmailAddress\">bob@example.com</prop><prop name=\"Body\">Body of " + subject + "</prop></message>";

		/// <summary>
		/// Inbox holds two messages and a Work subfolder with one more; Junk holds one message but
		/// is unticked below, so it must not reach the server.
		/// </summary>
		static readonly string Store = "<store name=\"Mail\"><folder name=\"Inbox\" class=\"IPF.Note\">" + Mail("Hello") + Mail("Second")
			+ "<folder name=\"Work\" class=\"IPF.Note\">" + Mail("Report") + "</folder></folder>"
			+ "<folder name=\"Junk\" class=\"IPF.Note\">" + Mail("Spam") + "</folder></store>";

		/// <summary>
		/// Clicks the Gmail button; the user logs in with the given password and, once the migration form opens, presses Start,
		/// presses Stop as soon as it shows, presses Start again once the stopped run is over and closes the form when done.
		/// </summary>
		List<Type> RunGmail(string password, List<string> messages)
		{
			var opened = new List<Type>();
			OnUiThread(() =>
			{
				string file = Path.Combine(NewTempDir(), "mail.pst");
				File.WriteAllText(file, Store);
				var main = Dialogs.MainWindow(file);
				TreeView tree = Get<TreeView>(main, "folderTreeView");
				// StartsWith is used because the node text may carry more after the folder name.
				tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text.StartsWith("Junk")).Checked = false;
				bool started = false, stopped = false, restarted = false;
				Dialogs.Drive(main, () => Call(main, "GmailButton_Click", null, EventArgs.Empty), form =>
				{
					if (form is IMAPLogin login)
					{
						// A message box seen earlier, such as a login failure, means the dialog is
						// closed instead of being filled in again, so the click can return.
						if (messages.Count > 0)
						{
							login.Close();
							return;
						}
						Get<TextBox>(login, "txtServer").Text = "127.0.0.1";
						Get<TextBox>(login, "txtPort").Text = server.Port.ToString();
						Get<ComboBox>(login, "cmbSecurity").SelectedItem = Aspose.Email.Clients.SecurityOptions.None;
						Get<TextBox>(login, "txtEmail").Text = DovecotServer.User;
						Get<TextBox>(login, "txtPassword").Text = password;
						Call(login, "btnLogin_Click", null, EventArgs.Empty);
					}
					else if (form is MigrateToGmail migration && !started)
					{
						started = true;
						Button close = Get<Button>(migration, "btn_close");
						close.TextChanged += (s, e) =>
						{
							// The button reads "Stop" while a run is in progress; Cancel is
							// pressed only the first time that happens.
							if (close.Text == "Stop" && !stopped)
							{
								stopped = true;
								Call(migration, "btn_Cancel_Click", null, EventArgs.Empty);
							}
						};
						Call(migration, "btn_StartMigrate_Click", null, EventArgs.Empty);
					}
					else if (form is MigrateToGmail again && !restarted && Get<Button>(again, "btn_close").Text == "Close" && main.sourceFileListData[0].Status == "Stop")
					{
						restarted = true;
						Call(again, "btn_StartMigrate_Click", null, EventArgs.Empty);
					}
					else if (form is MigrateToGmail done && Get<Button>(done, "btn_close").Text == "Close" && main.sourceFileListData[0].Status == "Done")
						done.Close();
				}, messages, opened);
			});
			return opened;
		}

		[Fact]
		public void AfterStopStartMigratesTickedFoldersUnderTheFileNameAndEachMessageIntoItsFolder()
		{
			var messages = new List<string>();
			List<Type> opened = RunGmail(DovecotServer.Password, messages);

			Assert.Empty(messages);
			Assert.Equal(new[] { typeof(IMAPLogin), typeof(MigrateToGmail) }, opened);
			using (var imap = new MailKit.Net.Imap.ImapClient())
			{
				imap.Connect("127.0.0.1", server.Port, MailKit.Security.SecureSocketOptions.None);
				imap.Authenticate(DovecotServer.User, DovecotServer.Password);
				// Expected: INBOX, then "mail" (the file name without its extension) with Inbox
				// and Work below it, and no Junk; the ordinal sort makes the order fixed.
				Assert.Equal(new[] { "INBOX", "mail", "mail/Inbox", "mail/Inbox/Work" }, imap.GetFolders(imap.PersonalNamespaces[0]).Select(f => f.FullName).OrderBy(n => n, StringComparer.Ordinal));
				// Exactly Hello and Second: the run that was stopped and then restarted must leave
				// no message missing and none twice.
				Assert.Equal(new[] { "Hello", "Second" }, Subjects(imap.GetFolder("mail/Inbox")));
				Assert.Equal(new[] { "Report" }, Subjects(imap.GetFolder("mail/Inbox/Work")));
			}
		}

		static IEnumerable<string> Subjects(IMailFolder folder)
		{
			folder.Open(FolderAccess.ReadOnly);
			// Fetching from 0 to -1 reads the envelopes of every message in the folder.
			return folder.Fetch(0, -1, MessageSummaryItems.Envelope).Select(m => m.Envelope.Subject).OrderBy(s => s).ToList();
		}

		[Fact]
		public void WrongPasswordIsReportedByTheLoginDialogAndNoMigrationOpens()
		{
			var messages = new List<string>();
			List<Type> opened = RunGmail("wrong", messages);

			// Exactly one message box must appear, and it must name the failed authentication; no
			// migration dialog opens.
			Assert.Contains("Authentication failed", Assert.Single(messages));
			Assert.Equal(new[] { typeof(IMAPLogin) }, opened);
		}
	}
}
