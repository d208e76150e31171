using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Guifreaks.NavigationBar;
using BrightIdeasSoftware;

namespace QuameDor.projects.OSTConverter
{
	public partial class OSTConverter
	{
		/// <summary>
		/// One window: the title strip with the four buttons (open files, export, Gmail, Office 365);
		/// on the left the band bar, whose seven bands each hold one folder tree with check boxes; on
		/// the right the message list over the header boxes, the attachment list and the preview.
		/// The art the designer's resources held is missing: the image lists hold blank placeholders
		/// (14 for the trees, GetImageIndex returns 0-13; the keyed images of the message list).
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			titlePanel = new Panel();
			titleLabel = new Label();
			actionButton = new Button();
			toolButton1 = new Button();
			toolButton2 = new Button();
			toolButton3 = new Button();
			mainPanel = new Panel();
			splitContainer = new SplitContainer();
			roundedPanel1 = new Panel();
			naviBar = new NaviBar();
			naviBand1 = new NaviBand();
			naviBand2 = new NaviBand();
			naviBand3 = new NaviBand();
			naviBand4 = new NaviBand();
			naviBand5 = new NaviBand();
			naviBand6 = new NaviBand();
			naviBand7 = new NaviBand();
			folderTreeView = new TreeView();
			categoryTreeView1 = new TreeView();
			categoryTreeView2 = new TreeView();
			categoryTreeView3 = new TreeView();
			categoryTreeView4 = new TreeView();
			categoryTreeView5 = new TreeView();
			categoryTreeView6 = new TreeView();
			imageList1 = new ImageList(components);
			imageList2 = new ImageList(components);
			contentPanel = new Panel();
			messageListView = new FastObjectListView();
			olvColumn1 = new OLVColumn();
			attachmentColumn = new OLVColumn();
			typeColumn = new OLVColumn();
			olvColumn4 = new OLVColumn();
			olvColumn5 = new OLVColumn();
			olvColumn6 = new OLVColumn();
			roundedPanel2 = new Panel();
			headerPanel = new Panel();
			headerLabel1 = new Label();
			headerLabel2 = new Label();
			headerLabel3 = new Label();
			headerLabel4 = new Label();
			headerLabel5 = new Label();
			headerTextBox1 = new TextBox();
			headerTextBox2 = new TextBox();
			headerTextBox3 = new TextBox();
			headerTextBox4 = new TextBox();
			headerTextBox5 = new TextBox();
			attachmentPanel = new Panel();
			attachmentListView = new ListView();
			previewBrowser = new PreviewBrowser();
			SuspendLayout();

			imageList1.ColorDepth = ColorDepth.Depth32Bit;
			imageList1.ImageSize = new Size(16, 16);
			for (int i = 0; i < 14; i++)
			{
				imageList1.Images.Add(new Bitmap(16, 16));
			}
			imageList2.ColorDepth = ColorDepth.Depth32Bit;
			imageList2.ImageSize = new Size(16, 16);
			foreach (int id in new[] { 53946, 53970, 53996, 54062, 47838, 54072, 54082 })
			{
				imageList2.Images.Add(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(id), new Bitmap(16, 16));
			}

			titlePanel.Dock = DockStyle.Top;
			titlePanel.Height = 44;
			titlePanel.Controls.Add(titleLabel);
			titleLabel.Dock = DockStyle.Left;
			titleLabel.Width = 220;
			titleLabel.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
			titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			titleLabel.Text = "OSTConverter";
			SetButton(actionButton, "Open files", 240, browseOstPstFile);
			SetButton(toolButton1, "Export", 360, appliclick);
			SetButton(toolButton2, "Gmail", 480, GmailButton_Click);
			SetButton(toolButton3, "Office 365", 600, UploadData);

			mainPanel.Dock = DockStyle.Fill;
			mainPanel.Size = new Size(1200, 716);
			mainPanel.Controls.Add(splitContainer);
			splitContainer.Dock = DockStyle.Fill;
			splitContainer.Size = new Size(1200, 716);
			splitContainer.SplitterDistance = 270;
			splitContainer.Panel1.Controls.Add(roundedPanel1);
			splitContainer.Panel2.Controls.Add(contentPanel);
			roundedPanel1.Dock = DockStyle.Fill;
			roundedPanel1.Size = new Size(270, 716);
			roundedPanel1.Controls.Add(naviBar);
			naviBar.Dock = DockStyle.Fill;
			naviBar.Size = new Size(270, 716);
			naviBar.ActiveBandChanged += bandChanged;
			SetBand(naviBand1, "All folders", folderTreeView, tvOSTFolderList_AfterSelect, tcOSTFolders_NodeMouseClick);
			SetBand(naviBand2, "Mail", categoryTreeView1, tvOutlookFolders_AfterSelect, tcOutlookFolders_NodeMouseClick);
			SetBand(naviBand3, "Contacts", categoryTreeView2, tvPDFConvertibleMessages_AfterSelect, tcPDFConvertibleMessages_NodeMouseClick);
			SetBand(naviBand4, "Calendar", categoryTreeView3, tvPDFConvertibleSO_AfterSelect, tvPDFConvertibleSO_AfterCheck);
			SetBand(naviBand5, "Notes", categoryTreeView4, tvOSTMessages_AfterSelect, tcOSTMessages_NodeMouseClick);
			SetBand(naviBand6, "Journal", categoryTreeView5, tvOutlookMessages_AfterSelect, tcOutlookMessages_NodeMouseClick);
			SetBand(naviBand7, "Tasks", categoryTreeView6, tvPDFConvertibleFolderList_AfterSelect, tcPDFConvertibleSOFolders_NodeMouseClick);

			contentPanel.Dock = DockStyle.Fill;
			contentPanel.Size = new Size(926, 716);
			contentPanel.Controls.Add(roundedPanel2);
			contentPanel.Controls.Add(messageListView);
			messageListView.Dock = DockStyle.Top;
			messageListView.Size = new Size(926, 260);
			messageListView.View = View.Details;
			messageListView.FullRowSelect = true;
			messageListView.MultiSelect = false;
			messageListView.HideSelection = false;
			messageListView.ShowImagesOnSubItems = true;
			messageListView.SmallImageList = imageList2;
			SetColumn(olvColumn1, "No.", "szNo");
			SetColumn(attachmentColumn, "", null);
			SetColumn(typeColumn, "Type", "szTYPE");
			SetColumn(olvColumn4, "Date", "szDate");
			SetColumn(olvColumn5, "From", "szFrom");
			SetColumn(olvColumn6, "Subject", "szSubject");
			messageListView.SelectedIndexChanged += objOSTMsgList_SelectedIndexChanged;

			roundedPanel2.Dock = DockStyle.Fill;
			roundedPanel2.Size = new Size(926, 456);
			roundedPanel2.Controls.Add(previewBrowser);
			roundedPanel2.Controls.Add(attachmentPanel);
			roundedPanel2.Controls.Add(headerPanel);
			headerPanel.Dock = DockStyle.Top;
			headerPanel.Height = 130;
			SetHeaderRow(headerLabel1, "From:", headerTextBox1, 0);
			SetHeaderRow(headerLabel2, "Subject:", headerTextBox2, 1);
			SetHeaderRow(headerLabel3, "Date:", headerTextBox3, 2);
			SetHeaderRow(headerLabel4, "To:", headerTextBox4, 3);
			SetHeaderRow(headerLabel5, "Cc:", headerTextBox5, 4);
			attachmentPanel.Dock = DockStyle.Top;
			attachmentPanel.Height = 60;
			attachmentPanel.Controls.Add(attachmentListView);
			attachmentListView.Dock = DockStyle.Fill;
			attachmentListView.View = View.List;
			previewBrowser.Dock = DockStyle.Fill;

			ClientSize = new Size(1200, 760);
			Controls.Add(mainPanel);
			Controls.Add(titlePanel);
			Controls.Add(actionButton);
			Controls.Add(toolButton1);
			Controls.Add(toolButton2);
			Controls.Add(toolButton3);
			actionButton.BringToFront();
			toolButton1.BringToFront();
			toolButton2.BringToFront();
			toolButton3.BringToFront();
			StartPosition = FormStartPosition.CenterScreen;
			Text = "OSTConverter";
			Load += OSTConverter_Load;
			ResumeLayout(false);
			PerformLayout();
		}

		private void SetButton(Button button, string text, int left, System.EventHandler click)
		{
			button.Text = text;
			button.Bounds = new Rectangle(left, 8, 110, 28);
			button.Click += click;
		}

		private void SetBand(NaviBand band, string text, TreeView tree, TreeViewEventHandler afterSelect, TreeViewEventHandler afterCheck)
		{
			band.Text = text;
			band.ClientArea.Controls.Add(tree);
			tree.Dock = DockStyle.Fill;
			tree.CheckBoxes = true;
			tree.HideSelection = false;
			tree.ImageList = imageList1;
			tree.AfterSelect += afterSelect;
			tree.AfterCheck += afterCheck;
			naviBar.AddBand(band);
		}

		private void SetColumn(OLVColumn column, string text, string aspectName)
		{
			column.Text = text;
			column.AspectName = aspectName;
			messageListView.AllColumns.Add(column);
			messageListView.Columns.Add(column);
		}

		private void SetHeaderRow(Label label, string text, TextBox textBox, int row)
		{
			label.Text = text;
			label.Bounds = new Rectangle(6, 4 + row * 25, 64, 22);
			label.TextAlign = ContentAlignment.MiddleLeft;
			textBox.Bounds = new Rectangle(72, 4 + row * 25, 820, 22);
			textBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textBox.ReadOnly = true;
			textBox.Multiline = true;
			headerPanel.Controls.Add(label);
			headerPanel.Controls.Add(textBox);
		}
	}
}
