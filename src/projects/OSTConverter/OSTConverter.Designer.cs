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
			browseButton = new Button();
			exportButton = new Button();
			gmailButton = new Button();
			office365Button = new Button();
			mainPanel = new Panel();
			splitContainer = new SplitContainer();
			roundedPanel1 = new Panel();
			naviBar = new NaviBar();
			allFoldersBand = new NaviBand();
			mailBand = new NaviBand();
			contactsBand = new NaviBand();
			calendarBand = new NaviBand();
			notesBand = new NaviBand();
			journalBand = new NaviBand();
			tasksBand = new NaviBand();
			folderTreeView = new TreeView();
			mailTreeView = new TreeView();
			contactsTreeView = new TreeView();
			calendarTreeView = new TreeView();
			notesTreeView = new TreeView();
			journalTreeView = new TreeView();
			tasksTreeView = new TreeView();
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
			fromLabel = new Label();
			subjectLabel = new Label();
			dateLabel = new Label();
			toLabel = new Label();
			ccLabel = new Label();
			fromTextBox = new TextBox();
			subjectTextBox = new TextBox();
			dateTextBox = new TextBox();
			toTextBox = new TextBox();
			ccTextBox = new TextBox();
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
			SetButton(browseButton, "Open files", 240, BrowseButton_Click);
			SetButton(exportButton, "Export", 360, ExportButton_Click);
			SetButton(gmailButton, "Gmail", 480, GmailButton_Click);
			SetButton(office365Button, "Office 365", 600, Office365Button_Click);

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
			SetBand(allFoldersBand, "All folders", folderTreeView, folderTreeView_AfterSelect, folderTreeView_AfterCheck);
			SetBand(mailBand, "Mail", mailTreeView, mailTreeView_AfterSelect, mailTreeView_AfterCheck);
			SetBand(contactsBand, "Contacts", contactsTreeView, contactsTreeView_AfterSelect, contactsTreeView_AfterCheck);
			SetBand(calendarBand, "Calendar", calendarTreeView, calendarTreeView_AfterSelect, calendarTreeView_AfterCheck);
			SetBand(notesBand, "Notes", notesTreeView, notesTreeView_AfterSelect, notesTreeView_AfterCheck);
			SetBand(journalBand, "Journal", journalTreeView, journalTreeView_AfterSelect, journalTreeView_AfterCheck);
			SetBand(tasksBand, "Tasks", tasksTreeView, tasksTreeView_AfterSelect, tasksTreeView_AfterCheck);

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
			messageListView.SelectedIndexChanged += messageListView_SelectedIndexChanged;

			roundedPanel2.Dock = DockStyle.Fill;
			roundedPanel2.Size = new Size(926, 456);
			roundedPanel2.Controls.Add(previewBrowser);
			roundedPanel2.Controls.Add(attachmentPanel);
			roundedPanel2.Controls.Add(headerPanel);
			headerPanel.Dock = DockStyle.Top;
			headerPanel.Height = 130;
			SetHeaderRow(fromLabel, "From:", fromTextBox, 0);
			SetHeaderRow(subjectLabel, "Subject:", subjectTextBox, 1);
			SetHeaderRow(dateLabel, "Date:", dateTextBox, 2);
			SetHeaderRow(toLabel, "To:", toTextBox, 3);
			SetHeaderRow(ccLabel, "Cc:", ccTextBox, 4);
			attachmentPanel.Dock = DockStyle.Top;
			attachmentPanel.Height = 60;
			attachmentPanel.Controls.Add(attachmentListView);
			attachmentListView.Dock = DockStyle.Fill;
			attachmentListView.View = View.List;
			previewBrowser.Dock = DockStyle.Fill;

			ClientSize = new Size(1200, 760);
			Controls.Add(mainPanel);
			Controls.Add(titlePanel);
			Controls.Add(browseButton);
			Controls.Add(exportButton);
			Controls.Add(gmailButton);
			Controls.Add(office365Button);
			browseButton.BringToFront();
			exportButton.BringToFront();
			gmailButton.BringToFront();
			office365Button.BringToFront();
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
