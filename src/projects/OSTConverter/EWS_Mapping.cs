/*
 * The caller sets CurrentPSTFile, MailBoxList and any current OutlookMappingText before showing
 * the form, then reads OutlookMappingText and changeAction once it has closed.
 */
using Aspose.Email.Clients.Exchange.WebService;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
    /// <summary>
    /// Class Name        : EWS_Mapping
    /// Description       : Shows one source file and lets the user pick the mailbox, out of MailBoxList,
    ///                     that it migrates to. OK hands the choice back in OutlookMappingText with
    ///                     changeAction set; Cancel leaves changeAction false.
    /// </summary>
    public class EWS_Mapping : Form
    {
        public string CurrentPSTFile { get; set; }
        public string OutlookMappingText { get; set; }
        public List<string> MailBoxList { get; set; }
        public ExchangeService destination_exchange_client_ews { get; set; }
        public IEWSClient destination_exchange_client { get; set; }
        public bool changeAction { get; set; }

        private Label lblFile;
        private ComboBox cmbMailbox;
        private Button btnOK;
        private Button btnCancel;

        public EWS_Mapping()
        {
            InitializeComponent();
        }

        private void EWS_Mapping_Load(object sender, EventArgs e)
        {
            lblFile.Text = CurrentPSTFile;
            // MailBoxList has to be set before the form loads.
            foreach (string mailbox in MailBoxList)
            {
                cmbMailbox.Items.Add(mailbox);
            }
            // If the current mapping is not among the mailboxes, SelectedIndex stays at -1 and the
            // next step falls back to the first entry: with mailboxes a and b and a mapping of c,
            // a is shown.
            cmbMailbox.SelectedItem = OutlookMappingText;
            if (cmbMailbox.SelectedIndex < 0 && cmbMailbox.Items.Count > 0)
            {
                cmbMailbox.SelectedIndex = 0;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            OutlookMappingText = (string)cmbMailbox.SelectedItem;
            // SelectedItem is null only when the list is empty, so OK then reports no change.
            changeAction = OutlookMappingText != null;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            changeAction = false;
            Close();
        }

        private void InitializeComponent()
        {
            lblFile = new Label();
            cmbMailbox = new ComboBox();
            btnOK = new Button();
            btnCancel = new Button();
            SuspendLayout();
            Controls.Add(new Label { Text = "Source file", Location = new Point(12, 17), Size = new Size(90, 20) });
            lblFile.Location = new Point(108, 17);
            lblFile.Size = new Size(330, 20);
            lblFile.AutoEllipsis = true;
            Controls.Add(new Label { Text = "Mailbox", Location = new Point(12, 47), Size = new Size(90, 20) });
            cmbMailbox.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbMailbox.Location = new Point(108, 44);
            cmbMailbox.Size = new Size(330, 21);
            btnOK.BackColor = Color.FromArgb(0, 140, 186);
            btnOK.FlatStyle = FlatStyle.Flat;
            btnOK.ForeColor = Color.White;
            btnOK.Location = new Point(262, 80);
            btnOK.Size = new Size(85, 28);
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.BackColor = Color.Gray;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(353, 80);
            btnCancel.Size = new Size(85, 28);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.Add(lblFile);
            Controls.Add(cmbMailbox);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            BackColor = Color.FromArgb(184, 224, 255);
            ClientSize = new Size(452, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EWS_Mapping";
            Text = "Mailbox Mapping";
            Load += new EventHandler(EWS_Mapping_Load);
            ResumeLayout(false);
        }
    }
}
