/*
 * A Windows Forms export-status form exposes its caller's settings through properties that each
 * read and write one private backing field. These include the tree view, product, source and
 * destination names, folder list, special characters, temp path and source file list. The
 * constructor seeds some working state before the designer controls are built. The list-typed
 * settings start out null, so a caller must assign them after construction and before anything
 * reads them.
 */
using Aspose.Email.Exchange;
using Aspose.Email.Mapi;
using Aspose.Email.Mime;
using Aspose.Email.Storage.Mbox;
using Aspose.Email.Storage.Pst;
using Guifreaks.NavigationBar;
using MetroFramework.Controls;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Win32;
using BrightIdeasSoftware;
using QuameDor.Common;
using QuameDor.EAS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Management.Automation;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData : Form
	{
		/// <summary>
		/// Get and set pass the treeView1 reference straight through, so assigning this property
		/// replaces the reference held in treeView1.
		/// </summary>
		public TreeView treeView
		{
			get
			{
				return this.treeView1;
			}
			set
			{
				this.treeView1 = value;
			}
		}

		public string SoftwareAs
		{
			get
			{
				return this.SoftwareNameAs;
			}
			set
			{
				this.SoftwareNameAs = value;
			}
		}

		public string DestinationStoreName
		{
			get
			{
				return this.DestinationNameStore;
			}
			set
			{
				this.DestinationNameStore = value;
			}
		}

		public string SourceOSTPath
		{
			get
			{
				return this.SourceOSTLocation;
			}
			set
			{
				this.SourceOSTLocation = value;
			}
		}

		/// <summary>
		/// No initializer or constructor step creates oLFolderList, so this returns null until a
		/// caller assigns it.
		/// </summary>
		public List<clsFolderList> FolderList
		{
			get
			{
				return this.oLFolderList;
			}
			set
			{
				this.oLFolderList = value;
			}
		}

		public Product pd
		{
			get
			{
				return this.pL_Product;
			}
			set
			{
				this.pL_Product = value;
			}
		}

		/// <summary>
		/// This list is not created here either, so it stays null until a caller sets it.
		/// </summary>
		public List<string> LstSpecialCharaters
		{
			get
			{
				return this.LSpecialChars;
			}
			set
			{
				this.LSpecialChars = value;
			}
		}

		/// <summary>
		/// This property reads and writes UnzipExtractPath, the field behind it.
		/// </summary>
		public string tempPath
		{
			get
			{
				return this.UnzipExtractPath;
			}
			set
			{
				this.UnzipExtractPath = value;
			}
		}

		/// <summary>
		/// This returns null until assigned, because fileList is never initialized in this class.
		/// </summary>
		public List<sourceFileList> sourceFileListData
		{
			get
			{
				return this.fileList;
			}
			set
			{
				this.fileList = value;
			}
		}

		/// <summary>
		/// Empty strings and fresh collections are set before InitializeComponent runs, so these
		/// fields are never null once the constructor returns.
		/// </summary>
		public ExportData()
		{
			this.currentFilePath = "";
			this.MessageHeaderList = new List<clsMessageHeader>();
			this.sizeLimit = "";
			this.ExportOptionsList = new List<ExportDataOption>();
			this.CalendarItemName = "";
			this.MessageClassValue = "";
			this.nodeList = new List<TreeNode>();
			this.specialCharForFolderNames = new Hashtable();
			this.InitializeComponent();
			// InitializeComponent creates no logo panel (SercurityLogo stays null), so no rounded clip is set here.
		}

		/// <summary>
		/// The GDI call takes the left, top, right and bottom of a rectangle, then the width and
		/// height of the ellipse used for its rounded corners. It returns a handle to the new
		/// region.
		/// </summary>
		[DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
		private static extern IntPtr CreateRoundRectRgn(int p1, int p2, int p3, int p4, int p5, int p6);

		private string currentFilePath;

		private FolderInfo currentFolder;

		private PersonalStorage sourceStore;

		private TreeView treeView1;

		private string SoftwareNameAs;

		private string DestinationNameStore;

		private string SourceOSTLocation;

		private List<clsFolderList> oLFolderList;

		private Product pL_Product;

		private List<string> LSpecialChars;

		private string UnzipExtractPath;

		private PersonalStorage targetStore;

		private List<clsMessageHeader> MessageHeaderList;

		private TreeView sourceTreeView;

		private string sizeLimit;

		/// <summary>
		/// With no initializer, this starts at 0.
		/// </summary>
		private long LongSize;

		private bool XsionOutlookProtectedEncrypted;

		private List<ExportDataOption> ExportOptionsList;

		/// <summary>
		/// Unlike MessageHeaderList and ExportOptionsList, this list is not created by the
		/// constructor and starts as null.
		/// </summary>
		private List<savingLogProgress> LogProgressList;

		private savingLogProgress objLogProgress;

		private MboxStorageWriter mboxStorageWriter;

		/// <summary>
		/// This counter has no initializer and so begins at 0.
		/// </summary>
		private int noOfErrToStop;

		private string CalendarItemName;

		private string MessageClassValue;

		private List<TreeNode> nodeList;

		private Hashtable specialCharForFolderNames;

		private List<sourceFileList> fileList;

		/// <summary>
		/// This flag starts false because nothing in the constructor sets it.
		/// </summary>
		private bool IsConvert;

		private IContainer components;

		private ComboBox cbRecMessageClass;

		private CheckBox allTypeChkbox;

		private Panel panelTotalProgressBar;

		private Label lblCurrentEmailSubject;

		private Label lblProccessed;

		private OLVColumn EmailQueueTimeColumn;

		private Label ThanksUnzipSizelimitLabel;

		private OLVColumn LogSubjectEmailColumn;

		private OLVColumn LogqueuedTimeColumn;

		private FastObjectListView LogListView;

		private Label lblStatusDisplay;

		private Button CancelBtn;

		private TextBox lblTotalProcessedCount;

		private MetroProgressBar TotalProgressBar;

		private Panel SercurityLogo;

		private Panel panel1;

		private Button btn_ProceedToPST;

		private Button btn_CancelCurrentConvert;

		private FastObjectListView errorListviewControl;

		private OLVColumn errorSubject;

		private OLVColumn errorCol;

		private Panel ExportStatusSideImage;

		private CheckBox logCheckbox;

		private MetroTabControl ExportStatusTab;

		private MetroTabPage metroTabPage1;

		private MetroTabPage metroTabPage2;

		private PictureBox SARInfo1;
	}
}
