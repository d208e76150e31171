/*
 * Main window of a mailbox conversion tool. It calls LoadSourceFile for each entry of
 * sourceFileListData, then fills a set of folder trees: one for all folders and one each for mail,
 * contacts, calendar, notes, journal and tasks, each paired with a folder list. Message headers
 * are shown in a fast list view with image columns chosen per row. The Gmail export path connects
 * over IMAP once through a login dialog and keeps the client. It then hands the temp path, the
 * source list, the mailbox list and the tree and folder list chosen by selectedCategory to a
 * MigrateToGmail form. ApplyLicense passes an embedded Aspose.Email license through DecryptText
 * and then DecompressText before applying it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Guifreaks.NavigationBar;
using Microsoft.Exchange.WebServices.Data;
using BrightIdeasSoftware;
using QuameDor.My;

namespace QuameDor.projects.OSTConverter
{
	public partial class OSTConverter : Form, SubformCallback
	{
		/// <summary>
		/// Filled before LoadSourceFiles runs, and the same list instance is handed to
		/// MigrateToGmail.
		/// </summary>
		public List<sourceFileList> sourceFileListData;

		private Product currentProduct;

		/// <summary>
		/// This list and each per-category list below pair with the tree view of the same category;
		/// GmailButton_Click passes one pair, picked by selectedCategory, to the migration form.
		/// </summary>
		private List<clsFolderList> folderList;

		private List<clsFolderList> mailFolderList;

		private List<clsFolderList> contactsFolderList;

		private List<clsFolderList> calendarFolderList;

		private List<clsFolderList> notesFolderList;

		private List<clsFolderList> journalFolderList;

		private List<clsFolderList> tasksFolderList;

		private string currentSourcePath;

		/// <summary>
		/// Copied into MigrateToGmail.tempPath when exporting to Gmail.
		/// </summary>
		public string tempPath;

		private bool processingFlag;

		private bool cancelFlag;

		private bool loadedFlag;

		private Aspose.Email.Storage.Pst.PersonalStorage personalStorage;

		/// <summary>
		/// Holds the reporter only while LoadSourceFiles runs; it is reset to null when loading
		/// ends.
		/// </summary>
		private IProgressCallback progressCallback;

		private BackgroundWorker backgroundWorker;

		private string selectedFolderPath;

		private clsFolderList selectedFolder;

		private string outputPath;

		private string outputName;

		private string softwareLikeAs;

		public List<clsMessageHeader> tempMessageHeaderList;

		private List<Aspose.Email.Mapi.MapiMessage> mapiMessages;

		/// <summary>
		/// Starts at the string returned by CJdkwRS9Nb(53860). GmailButton_Click compares it with
		/// category strings to pick the tree and folder list to export, and any unmatched value
		/// falls back to all folders.
		/// </summary>
		private string selectedCategory;

		private ImageList smallIconList;

		private ImageList largeIconList;

		private IconListManager iconListManager;

		/// <summary>
		/// Set true by the IMAP login handler once it has a client; GmailButton_Click continues
		/// only when this is true and imap_client is non-null.
		/// </summary>
		private bool isConnected;

		private Aspose.Email.Clients.Exchange.WebService.IEWSClient exchangeClient;

		private Aspose.Email.Clients.Imap.ImapClient imapClient;

		private string userType;

		/// <summary>
		/// Receives mailbox names from ImapClient.ListMailboxes after login and is shared by
		/// reference with MigrateToGmail.
		/// </summary>
		private List<string> mailBoxList;

		private string defaultUserName;

		private ExchangeService exchangeService;

		private IContainer components;

		private Button browseButton;

		private Panel mainPanel;

		private SplitContainer splitContainer;

		private FastObjectListView messageListView;

		private OLVColumn olvColumn1;

		private OLVColumn attachmentColumn;

		private OLVColumn typeColumn;

		private OLVColumn olvColumn4;

		private OLVColumn olvColumn5;

		private OLVColumn olvColumn6;

		private PreviewBrowser previewBrowser;

		private Panel headerPanel;

		private TextBox fromTextBox;

		private TextBox subjectTextBox;

		private TextBox dateTextBox;

		private TextBox toTextBox;

		private TextBox ccTextBox;

		private Label fromLabel;

		private Label subjectLabel;

		private Label dateLabel;

		private Label toLabel;

		private Label ccLabel;

		private NaviBar naviBar;

		private NaviBand allFoldersBand;

		private NaviBand mailBand;

		private TreeView tasksTreeView;

		private NaviBand contactsBand;

		private TreeView folderTreeView;

		private NaviBand calendarBand;

		private TreeView mailTreeView;

		private NaviBand notesBand;

		private NaviBand journalBand;

		private TreeView contactsTreeView;

		private NaviBand tasksBand;

		private TreeView calendarTreeView;

		private TreeView notesTreeView;

		private TreeView journalTreeView;

		private ImageList imageList1;

		private ImageList imageList2;

		private Panel attachmentPanel;

		private ListView attachmentListView;

		private Button exportButton;

		private Button gmailButton;

		private Button office365Button;

		private Panel roundedPanel2;

		private Panel titlePanel;

		private Label titleLabel;

		private Panel roundedPanel1;

		private Panel contentPanel;

		/// <summary>
		/// Native GDI calls used by StyleFolderTrees to round two panels' corners; each handle from
		/// CreateRoundRectRgn is released with DeleteObject once a managed Region is built from it.
		/// </summary>
		[DllImport("Gdi32.dll")]
		private static extern IntPtr CreateRoundRectRgn(int p0, int p1, int p2, int p3, int p4, int p5);

		[DllImport("Gdi32.dll")]
		private static extern bool DeleteObject(IntPtr hObject);

		public Product pd
		{
			get
			{
				return currentProduct;
			}
			set
			{
				currentProduct = value;
			}
		}

		public Aspose.Email.Clients.Exchange.WebService.IEWSClient exchange_client
		{
			get
			{
				return exchangeClient;
			}
			set
			{
				exchangeClient = value;
			}
		}

		public Aspose.Email.Clients.Imap.ImapClient imap_client
		{
			get
			{
				return imapClient;
			}
			set
			{
				imapClient = value;
			}
		}

		public string usertype
		{
			get
			{
				return userType;
			}
			set
			{
				userType = value;
			}
		}

		public List<string> MailBoxList
		{
			get
			{
				return mailBoxList;
			}
			set
			{
				mailBoxList = value;
			}
		}

		public string defaultusername
		{
			get
			{
				return defaultUserName;
			}
			set
			{
				defaultUserName = value;
			}
		}

		public ExchangeService exservices
		{
			get
			{
				return exchangeService;
			}
			set
			{
				exchangeService = value;
			}
		}

		/// <summary>
		/// Lets other code start the browse action as if the button were clicked; the handler gets
		/// a null sender and null arguments.
		/// </summary>
		public void OpenBrowseWindow()
		{
			BrowseButton_Click(null, null);
		}

		public void ExportDataWindow()
		{
			ExportButton_Click(null, null);
		}

		/// <summary>
		/// Runs the whole Gmail export flow, including the IMAP login when no client is held yet.
		/// </summary>
		public void ExportGmailWindow()
		{
			GmailButton_Click(null, null);
		}

		public void ExportOffice365Window()
		{
			Office365Button_Click(null, null);
		}

		/// <summary>
		/// The collections are created before InitializeComponent runs. pd and softwareLikeAs are
		/// set after it, so the default string given to softwareLikeAs is replaced by the
		/// softwarelikeas argument.
		/// </summary>
		public OSTConverter(Product product, string softwarelikeas)
		{
			WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
			sourceFileListData = new List<sourceFileList>();
			folderList = new List<clsFolderList>();
			mailFolderList = new List<clsFolderList>();
			contactsFolderList = new List<clsFolderList>();
			calendarFolderList = new List<clsFolderList>();
			notesFolderList = new List<clsFolderList>();
			journalFolderList = new List<clsFolderList>();
			tasksFolderList = new List<clsFolderList>();
			mailBoxList = new List<string>();
			currentSourcePath = "";
			softwareLikeAs = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(8514);
			tempMessageHeaderList = new List<clsMessageHeader>();
			mapiMessages = new List<Aspose.Email.Mapi.MapiMessage>();
			selectedCategory = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53860);
			smallIconList = new ImageList();
			largeIconList = new ImageList();
			InitializeComponent();
			pd = product;
			softwareLikeAs = softwarelikeas;
		}

		/// <summary>
		/// Recolors only Buttons that are direct children of the form. Buttons inside panels are
		/// not reached because Controls is not walked recursively, and subclasses of Button are
		/// skipped because the type test is exact.
		/// </summary>
		private void ApplyTheme()
		{
			foreach (Control control in base.Controls)
			{
				if (control.GetType() == typeof(Button))
				{
					Button button = (Button)control;
					button.BackColor = ThemeColor.PrimaryColor;
					button.ForeColor = Color.Black;
					button.FlatAppearance.BorderColor = ThemeColor.SecondaryColor;
				}
			}
		}

		/// <summary>
		/// Image lists are set up before SetupColumnImages and StyleFolderTrees. The small and
		/// large lists both use 16x16 32-bit images and are shared by IconListManager and the
		/// attachment list view.
		/// </summary>
		private void OSTConverter_Load(object e, EventArgs o)
		{
			ResizeColumns(messageListView);
			smallIconList.ColorDepth = ColorDepth.Depth32Bit;
			largeIconList.ColorDepth = ColorDepth.Depth32Bit;
			smallIconList.ImageSize = new Size(16, 16);
			largeIconList.ImageSize = new Size(16, 16);
			iconListManager = new IconListManager(smallIconList, largeIconList);
			attachmentListView.SmallImageList = smallIconList;
			attachmentListView.LargeImageList = largeIconList;
			SetupColumnImages();
			StyleFolderTrees();
		}

		private void StyleFolderTrees()
		{
			// Any exception while styling is swallowed, so a failure leaves the remaining trees or
			// panels unstyled without stopping the form load.
			try
			{
				folderTreeView.BackColor = Color.White;
				mailTreeView.BackColor = Color.White;
				contactsTreeView.BackColor = Color.White;
				tasksTreeView.BackColor = Color.White;
				journalTreeView.BackColor = Color.White;
				notesTreeView.BackColor = Color.White;
				calendarTreeView.BackColor = Color.White;
				folderTreeView.Dock = DockStyle.Fill;
				mailTreeView.Dock = DockStyle.Fill;
				contactsTreeView.Dock = DockStyle.Fill;
				tasksTreeView.Dock = DockStyle.Fill;
				journalTreeView.Dock = DockStyle.Fill;
				notesTreeView.Dock = DockStyle.Fill;
				calendarTreeView.Dock = DockStyle.Fill;
				// The rounded regions use the panel sizes at load time and are not recomputed when
				// a panel is resized. Region.FromHrgn copies the native region, which is then deleted.
				IntPtr region1 = CreateRoundRectRgn(0, 0, roundedPanel1.Width, roundedPanel1.Height, 4, 4);
				roundedPanel1.Region = Region.FromHrgn(region1);
				DeleteObject(region1);
				IntPtr region2 = CreateRoundRectRgn(0, 0, roundedPanel2.Width, roundedPanel2.Height, 4, 4);
				roundedPanel2.Region = Region.FromHrgn(region2);
				DeleteObject(region2);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Does nothing until the all-folders tree has nodes. Without an IMAP client it shows
		/// IMAPLogin modally; its FormClosed handler runs before ShowDialog returns, so the
		/// connection check below already sees the login result.
		/// </summary>
		private void GmailButton_Click(object e, EventArgs o)
		{
			if (folderTreeView.Nodes.Count == 0)
			{
				return;
			}
			if (imap_client == null)
			{
				IMAPLogin loginForm = new IMAPLogin();
				loginForm.Owner = this;
				loginForm.box_title = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53876);
				loginForm.StartPosition = FormStartPosition.CenterScreen;
				loginForm.FormClosed += (sender, args) =>
				{
					// The login form's box_title is compared with the title set above; if the form
					// changed it, the result is ignored and the form is not disposed here.
					if (loginForm.box_title != yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53876))
					{
						return;
					}
					Aspose.Email.Clients.Imap.ImapClient client = loginForm.imap_client;
					// The client reference is taken before the login form is disposed.
					loginForm.DialogResult = DialogResult.Cancel;
					loginForm.Dispose();
					if (client == null)
					{
						return;
					}
					imap_client = client;
					usertype = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(8518);
					// Mailbox names are appended to the existing list rather than replacing it.
					string[] array = client.ListMailboxes();
					foreach (string text in array)
					{
						MailBoxList.Add(text);
					}
					defaultusername = client.Username.ToString();
					isConnected = true;
				};
				loginForm.ShowDialog();
			}
			// Covers a cancelled or failed login, where imap_client stays null or isConnected
			// stays false.
			if (!isConnected || imap_client == null)
			{
				return;
			}
			MigrateToGmail migrateToGmail = new MigrateToGmail();
			migrateToGmail.StartPosition = FormStartPosition.CenterParent;
			migrateToGmail.tempPath = tempPath;
			migrateToGmail.sourceFileListData = sourceFileListData;
			migrateToGmail.treeView = folderTreeView;
			migrateToGmail.pd = pd;
			migrateToGmail.imapclientservices = imap_client;
			migrateToGmail.MailBoxList = MailBoxList;
			migrateToGmail.usertype = usertype;
			migrateToGmail.defaultusername = defaultusername;
			migrateToGmail.connecting_thread = isConnected;
			migrateToGmail.SoftwareAs = softwareLikeAs;
			// The chosen category replaces the default tree set just above; each branch sets the
			// tree and folder list of the same category together.
			if (selectedCategory == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53934))
			{
				migrateToGmail.treeView = mailTreeView;
				migrateToGmail.FolderList = mailFolderList;
			}
			else if (selectedCategory == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47952))
			{
				migrateToGmail.treeView = contactsTreeView;
				migrateToGmail.FolderList = contactsFolderList;
			}
			else if (selectedCategory == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47480))
			{
				migrateToGmail.treeView = calendarTreeView;
				migrateToGmail.FolderList = calendarFolderList;
			}
			else if (selectedCategory == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47826))
			{
				migrateToGmail.treeView = notesTreeView;
				migrateToGmail.FolderList = notesFolderList;
			}
			else if (selectedCategory == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47870))
			{
				migrateToGmail.treeView = journalTreeView;
				migrateToGmail.FolderList = journalFolderList;
			}
			else if (selectedCategory == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47520))
			{
				migrateToGmail.treeView = tasksTreeView;
				migrateToGmail.FolderList = tasksFolderList;
			}
			else
			{
				migrateToGmail.treeView = folderTreeView;
				migrateToGmail.FolderList = folderList;
			}
			migrateToGmail.FormClosed += (sender, args) =>
			{
				// The migration form is disposed on close only when its box_title equals this
				// string.
				if (migrateToGmail.box_title == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54038))
				{
					migrateToGmail.Dispose();
				}
			};
			migrateToGmail.ShowDialog();
		}

		/// <summary>
		/// Both columns get a header image key and a per-row getter; the getters return an image
		/// key string or -1.
		/// </summary>
		private void SetupColumnImages()
		{
			attachmentColumn.ImageKey = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53946);
			typeColumn.ImageKey = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53970);
			attachmentColumn.ImageGetter = GetAttachmentImage;
			typeColumn.ImageGetter = GetTypeImage;
		}

		/// <summary>
		/// Returns the attachment image key when the row's szATTSTAT differs from the reference
		/// string. It returns -1 for a null row, a matching string, or a row that is not a
		/// clsMessageHeader, since the failed cast is caught.
		/// </summary>
		private object GetAttachmentImage(object e)
		{
			try
			{
				if (e != null)
				{
					clsMessageHeader clsMessageHeader = (clsMessageHeader)e;
					if (clsMessageHeader != null)
					{
						if (clsMessageHeader.szATTSTAT != yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53982))
						{
							return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53946);
						}
						return -1;
					}
					return -1;
				}
				return -1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Tests szTYPE with substring checks in the order written, so the first matching group
		/// sets the key, and a type matching two groups gets the earlier group's image. Unmatched
		/// types get the default key, while a null szTYPE throws inside the try and yields -1.
		/// </summary>
		private object GetTypeImage(object e)
		{
			try
			{
				if (e == null)
				{
					return -1;
				}
				clsMessageHeader header = (clsMessageHeader)e;
				if (header == null)
				{
					return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54082);
				}
				string type = header.szTYPE;
				if (type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47706)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53372)))
				{
					return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53996);
				}
				if (type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47988)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53346)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54006)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54034)))
				{
					return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54062);
				}
				if (type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47850)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53406)))
				{
					return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47838);
				}
				if (type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47920)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53426)))
				{
					return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54072);
				}
				if (type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48054)) || type.Contains(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(52674)))
				{
					return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53970);
				}
				return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54082);
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Divides the width into units of one fifteenth, at least 1. A 300-pixel view gives a unit
		/// of 20 and widths 20, 40, 40, 80, 80, 80. A 10-pixel view gives 10/15 = 0, so the unit
		/// becomes 1. The view needs at least six columns, and the auto-resize result is
		/// overwritten for them.
		/// </summary>
		private void ResizeColumns(FastObjectListView e)
		{
			e.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			int num = ((e.Width / 15 != 0) ? (e.Width / 15) : 1);
			e.Columns[0].Width = num;
			e.Columns[1].Width = num * 2;
			e.Columns[2].Width = num * 2;
			e.Columns[3].Width = num * 4;
			e.Columns[4].Width = num * 4;
			e.Columns[5].Width = num * 4;
		}

		/// <summary>
		/// Its argument is the progress reporter and must be a non-null IProgressCallback, since
		/// End is called on it on both the success path and the failure path.
		/// </summary>
		private void LoadSourceFiles(object e)
		{
			progressCallback = e as IProgressCallback;
			try
			{
				foreach (sourceFileList sourceFileListDatum in sourceFileListData)
				{
					// Each source is loaded in its own try, so one failing file does not stop the
					// others.
					try
					{
						LoadSourceFile(sourceFileListDatum);
					}
					catch
					{
					}
				}
				// Off the UI thread, tree filling goes through Invoke to FillCategoryTrees. On the
				// UI thread the category trees are filled inline, every tree is expanded, and the
				// all-folders tree's top-level nodes are checked.
				if (folderTreeView.InvokeRequired)
				{
					folderTreeView.Invoke(new MethodInvoker(FillCategoryTrees));
				}
				else
				{
					try
					{
						FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47970), contactsTreeView);
						FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47660), calendarTreeView);
						FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47838), notesTreeView);
						FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54098), journalTreeView);
						FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47760), tasksTreeView);
						FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54112), mailTreeView);
						contactsTreeView.ExpandAll();
						calendarTreeView.ExpandAll();
						notesTreeView.ExpandAll();
						journalTreeView.ExpandAll();
						tasksTreeView.ExpandAll();
						mailTreeView.ExpandAll();
						folderTreeView.ExpandAll();
						// Only top-level nodes are checked here.
						foreach (TreeNode node in folderTreeView.Nodes)
						{
							node.Checked = true;
						}
					}
					catch
					{
					}
				}
				// The callback is cleared after End, so the field is null outside a load.
				progressCallback.End();
				progressCallback = null;
			}
			catch
			{
				progressCallback.End();
				progressCallback = null;
			}
		}

		/// <summary>
		/// Expects base64 of a 4-byte length prefix followed by gzip data. BitConverter reads the
		/// prefix in the machine's byte order, and it sizes the output buffer: a prefix of 10 gives
		/// a 10-byte buffer. The decompressed bytes are decoded as UTF-8.
		/// </summary>
		private string DecompressText(string e)
		{
			byte[] array = Convert.FromBase64String(e);
			using (MemoryStream memoryStream = new MemoryStream())
			{
				int num = BitConverter.ToInt32(array, 0);
				memoryStream.Write(array, 4, array.Length - 4);
				byte[] array2 = new byte[num - 1 + 1];
				// Rewinds after writing so GZipStream reads from the start of the compressed data.
				memoryStream.Position = 0L;
				using (System.IO.Compression.GZipStream stream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Decompress))
				{
					stream.Read(array2, 0, array2.Length);
				}
				return Encoding.UTF8.GetString(array2);
			}
		}

		/// <summary>
		/// Applies a string substitution, decodes base64, then AES-decrypts with a 32-byte key and
		/// 16-byte IV. Both are drawn in sequence from one Rfc2898DeriveBytes stream, so the IV is
		/// the 16 bytes that follow the key.
		/// </summary>
		private static string DecryptText(string e)
		{
			string rfc2898DeriveBytesPasswordStr = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(1942);
			e = e.Replace(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(1998), yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(2004));
			byte[] array = Convert.FromBase64String(e);
			using (Aes aes = Aes.Create())
			{
				Rfc2898DeriveBytes rfc2898DeriveBytes = new Rfc2898DeriveBytes(rfc2898DeriveBytesPasswordStr, Encoding.ASCII.GetBytes("SALT_PLACEHOLDER"));
				// The key must be taken before the IV; swapping the two GetBytes calls would
				// change both values.
				aes.Key = rfc2898DeriveBytes.GetBytes(32);
				aes.IV = rfc2898DeriveBytes.GetBytes(16);
				using (MemoryStream memoryStream = new MemoryStream())
				{
					using (CryptoStream cryptoStream = new CryptoStream(memoryStream, aes.CreateDecryptor(), CryptoStreamMode.Write))
					{
						cryptoStream.Write(array, 0, array.Length);
						// Closing the CryptoStream flushes the final block and strips padding;
						// MemoryStream.ToArray still works after the stream is closed.
						cryptoStream.Close();
					}
					// The plaintext is decoded as UTF-16, unlike the UTF-8 output of
					// DecompressText.
					return Encoding.Unicode.GetString(memoryStream.ToArray());
				}
			}
		}

		/// <summary>
		/// Decrypts and then decompresses the embedded text, and passes the result to Aspose.Email
		/// as a UTF-8 stream. Any failure is swallowed, leaving no license applied by this call.
		/// </summary>
		private void ApplyLicense()
		{
			try
			{
				string text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54122);
				Aspose.Email.License license = new Aspose.Email.License();
				text = DecryptText(text);
				string s = DecompressText(text);
				Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(s));
				stream.Seek(0L, SeekOrigin.Begin);
				license.SetLicense(stream);
				stream.Close();
			}
			catch
			{
			}
		}
	}
}
