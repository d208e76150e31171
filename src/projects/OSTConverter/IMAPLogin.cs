/*
 * A modal IMAP sign-in form. btnLogin_Click checks that the server, port, address and password are
 * filled and builds an ImapClient from them and the chosen SecurityOptions. It then sets
 * email_address, MailBoxList, usertype and connecting_thread and closes with OK; any exception
 * keeps the form open.
 */
using Aspose.Email.Clients;
using Aspose.Email.Clients.Imap;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
    /// <summary>
    /// Class Name        : IMAPLogin
    /// Description       : Collects the IMAP server, port, security, e-mail address and password, and
    ///                     logs in an ImapClient. On success the client and the account are handed back
    ///                     and the dialog closes; on a failure a message is shown and no client is kept.
    /// </summary>
    public class IMAPLogin : Form
    {
        public string box_title { get; set; }
        public ImapClient imap_client { get; set; }
        public List<string> MailBoxList { get; set; }
        public string usertype { get; set; }
        public string email_address { get; set; }
        public bool connecting_thread { get; set; }

        private TextBox txtServer;
        private TextBox txtPort;
        private ComboBox cmbSecurity;
        private TextBox txtEmail;
        private TextBox txtPassword;
        private Button btnLogin;
        private Button btnCancel;

        public IMAPLogin()
        {
            InitializeComponent();
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // Reset first, so a failed try hands back no client and connecting_thread false.
            imap_client = null;
            connecting_thread = false;
            if (txtServer.Text.Trim() == "" || txtPort.Text.Trim() == "" || txtEmail.Text.Trim() == "" || txtPassword.Text == "")
            {
                MessageBox.Show(this, "Please enter the IMAP server, port, e-mail address and password.", Text);
                return;
            }
            try
            {
                // int.Parse throws on a port such as "99x" or one beyond int's range, and that,
                // like any error from the ImapClient constructor, lands in the catch. The cast
                // holds because the drop-down holds only SecurityOptions values.
                imap_client = new ImapClient(txtServer.Text.Trim(), int.Parse(txtPort.Text.Trim()), txtEmail.Text.Trim(), txtPassword.Text, (SecurityOptions)cmbSecurity.SelectedItem);
                email_address = txtEmail.Text.Trim();
                // The one mailbox offered is the address just used to log in.
                MailBoxList = new List<string> { email_address };
                // The same user type the main window gives an IMAP login.
                usertype = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(8518);
                connecting_thread = true;
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                imap_client = null;
                MessageBox.Show(this, "Login failed: " + ex.Message, Text);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing without a DialogResult makes ShowDialog return Cancel, and imap_client stays
            // null.
            Close();
        }

        private void InitializeComponent()
        {
            txtServer = new TextBox();
            txtPort = new TextBox();
            cmbSecurity = new ComboBox();
            txtEmail = new TextBox();
            txtPassword = new TextBox();
            btnLogin = new Button();
            btnCancel = new Button();
            SuspendLayout();
            string[] captions = { "IMAP server", "Port", "Security", "E-mail address", "Password" };
            Control[] fields = { txtServer, txtPort, cmbSecurity, txtEmail, txtPassword };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 17 + i * 30), Size = new Size(100, 20) });
                fields[i].Location = new Point(118, 14 + i * 30);
                fields[i].Size = new Size(230, 20);
                Controls.Add(fields[i]);
            }
            txtServer.Text = "imap.gmail.com";
            txtPort.Text = "993";
            cmbSecurity.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (SecurityOptions option in Enum.GetValues(typeof(SecurityOptions)))
            {
                cmbSecurity.Items.Add(option);
            }
            cmbSecurity.SelectedItem = SecurityOptions.SSLImplicit;
            txtPassword.UseSystemPasswordChar = true;
            btnLogin.BackColor = Color.FromArgb(0, 140, 186);
            btnLogin.FlatStyle = FlatStyle.Flat;
            btnLogin.ForeColor = Color.White;
            btnLogin.Location = new Point(172, 170);
            btnLogin.Size = new Size(85, 28);
            btnLogin.Text = "Login";
            btnLogin.Click += new EventHandler(btnLogin_Click);
            btnCancel.BackColor = Color.Gray;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(263, 170);
            btnCancel.Size = new Size(85, 28);
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.Add(btnLogin);
            Controls.Add(btnCancel);
            AcceptButton = btnLogin;
            BackColor = Color.FromArgb(184, 224, 255);
            ClientSize = new Size(362, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "IMAPLogin";
            Text = "IMAP / Gmail Login";
            ResumeLayout(false);
        }
    }
}
