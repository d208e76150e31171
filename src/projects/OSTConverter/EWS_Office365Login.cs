/*
 * A modal sign-in form. btnLogin_Click checks the three fields and builds an ExchangeService from
 * the typed credentials and address. It proves them by binding the mailbox root folder, and only
 * then fills exservices, username, MailBoxList and connecting_thread and closes with OK.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
    /// <summary>
    /// Class Name        : EWS_Office365Login
    /// Description       : Collects the Office 365 user (an e-mail address), the password and the EWS
    ///                     address, and signs in an ExchangeService that the migration uses as it is.
    ///                     On a failure a message is shown and no service is handed back.
    /// </summary>
    public class EWS_Office365Login : Form
    {
        public bool isOffice365 { get; set; }
        public ExchangeService exservices { get; set; }
        public List<string> MailBoxList { get; set; }
        public string usertype { get; set; }
        public string username { get; set; }
        public bool connecting_thread { get; set; }

        private TextBox txtUser;
        private TextBox txtPassword;
        private TextBox txtEwsUrl;
        private Button btnLogin;
        private Button btnCancel;

        public EWS_Office365Login()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Cleared first, so an earlier or failed attempt leaves nothing behind for the caller.
            exservices = null;
            connecting_thread = false;
            // The user and the address are trimmed, but the password is taken exactly as typed, so
            // spaces in it count.
            if (txtUser.Text.Trim() == "" || txtPassword.Text == "" || txtEwsUrl.Text.Trim() == "")
            {
                MessageBox.Show(this, "Please enter the user, password and EWS address.", Text);
                return;
            }
            try
            {
                ExchangeService service = new ExchangeService();
                service.Credentials = new WebCredentials(txtUser.Text.Trim(), txtPassword.Text);
                // A malformed address makes new Uri throw, and the catch below turns that into the
                // failure message.
                service.Url = new Uri(txtEwsUrl.Text.Trim());
                // Signs in: the root of the user's mailbox must be reachable.
                Folder.Bind(service, WellKnownFolderName.MsgFolderRoot);
                exservices = service;
                username = txtUser.Text.Trim();
                // Only the signed-in user's own mailbox is offered as a destination.
                MailBoxList = new List<string> { username };
                connecting_thread = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                exservices = null;
                MessageBox.Show(this, "Login failed: " + ex.Message, Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing a modal form without a DialogResult makes ShowDialog return Cancel, and
            // exservices stays null.
            Close();
        }

        private void InitializeComponent()
        {
            txtUser = new TextBox();
            txtPassword = new TextBox();
            txtEwsUrl = new TextBox();
            btnLogin = new Button();
            btnCancel = new Button();
            SuspendLayout();
            string[] captions = { "User (e-mail)", "Password", "EWS address" };
            Control[] fields = { txtUser, txtPassword, txtEwsUrl };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 17 + i * 30), Size = new Size(100, 20) });
                fields[i].Location = new Point(118, 14 + i * 30);
                fields[i].Size = new Size(300, 20);
                Controls.Add(fields[i]);
            }
            txtPassword.UseSystemPasswordChar = true;
            txtEwsUrl.Text = "https://outlook.office365.com/EWS/Exchange.asmx";
            btnLogin.BackColor = Color.FromArgb(0, 140, 186);
            btnLogin.FlatStyle = FlatStyle.Flat;
            btnLogin.ForeColor = Color.White;
            btnLogin.Location = new Point(242, 110);
            btnLogin.Size = new Size(85, 28);
            btnLogin.Text = "Login";
            btnLogin.Click += new EventHandler(btnLogin_Click);
            btnCancel.BackColor = Color.Gray;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(333, 110);
            btnCancel.Size = new Size(85, 28);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.Add(btnLogin);
            Controls.Add(btnCancel);
            AcceptButton = btnLogin;
            BackColor = Color.FromArgb(184, 224, 255);
            ClientSize = new Size(432, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "EWS_Office365Login";
            Text = "Office 365 Login";
            ResumeLayout(false);
        }
    }
}
