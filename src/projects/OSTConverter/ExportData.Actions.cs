/*
 * Builds personal storage (.pst) files from exported mail: the form's handlers pick a destination
 * folder, start the export on a background worker, and either close the form or raise a cancel
 * flag. getPSTPath picks a free .pst file name and sets newStoreName, and CreateNewPSTFile then
 * opens or creates that file into targetStore. GetString and CreateTargetFolder walk a
 * backslash-separated path under the store root, adding any segment that is missing. Basict writes
 * a MIME message file from header strings and attachment paths, while CreateMessage parses a MIME
 * file, fills a MAPI message through Assignvalues and adds it to currentFolder. targetStore,
 * currentFolder, newStoreName and SavingPath are form fields shared by these calls, so a store
 * must be open before a folder walk, and a folder chosen before messages are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using System.IO;
using Aspose.Email;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MetroFramework;
using MetroFramework.Controls;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;
using MetroFramework.Fonts;
using MetroFramework.Components;
using BrightIdeasSoftware;
using LumiSoft.Net.Mime;

namespace QuameDor.projects.OSTConverter
{
    public partial class ExportData : Form
    {
        /// <summary>
        /// With the button showing its export-time caption (id 3272) this only sets the flag and leaves the form open; any other
        /// text closes it.
        /// </summary>
        private void closeButton_Click(object sender, EventArgs e)
        {
            if (closeButton.Text == Strings.Table.Get(3272))
            {
                isCancel = true;
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// The display name always comes from newStoreName; the newstore argument is replaced before
        /// it is read. The open store is kept in targetStore for the folder and message methods.
        /// </summary>
        private  void CreateNewPSTFile(string filename, string newstore)
        {
            if (splitCheckBox.Checked)
            {
                newstore = newStoreName;
            }
            else
            {
                newstore = newStoreName;
            }
            if (!File.Exists(filename))
            {
                targetStore = PersonalStorage.Create(filename, FileFormatVersion.Unicode);
            }
            else
            {
                try
                {
                    targetStore = PersonalStorage.FromFile(filename,true);
                }
                catch
                {
                    File.Delete(filename);

                    targetStore = PersonalStorage.Create(filename, FileFormatVersion.Unicode);
                }
            }

            if (newstore != "")
            {
                targetStore.Store.ChangeDisplayName(newstore);
              
                try
                {
                    targetStore.CreatePredefinedFolder("Calendar", StandardIpmFolder.Appointments);
                    targetStore.CreatePredefinedFolder("Contacts", StandardIpmFolder.Contacts);
                    targetStore.CreatePredefinedFolder("Journal", StandardIpmFolder.Journal);
                    targetStore.CreatePredefinedFolder("Inbox", StandardIpmFolder.Inbox);
                    // The path walks below match by display name, so a path segment such as
                    // "Drafts" finds the predefined folder of that name.
                    targetStore.CreatePredefinedFolder("Outbox", StandardIpmFolder.Outbox);


                    targetStore.CreatePredefinedFolder("Sent Items", StandardIpmFolder.SentItems);
                    targetStore.CreatePredefinedFolder("Drafts", StandardIpmFolder.Drafts);
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Failures while closing the store are ignored, including the case where targetStore was
        /// never created. The store should be disposed before the .pst file is used again.
        /// </summary>
        private void DisposePst()
        {
            try
            {
                targetStore.Dispose();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Counts checked leaf nodes in the tree, recursing into every node that has children. A
        /// checked node with children is not counted itself, only its checked leaves; a null
        /// collection gives 0. For example, with a checked leaf A and an unchecked node B holding a
        /// checked leaf C, the result is 2.
        /// </summary>
        private int CountFolders(TreeNodeCollection tnc)
        {
            int result = 0;
            if (tnc != null)
            {
                foreach (TreeNode tn in tnc)
                {
                    if (tn.Nodes.Count == 0)
                    {
                        if (tn.Checked)
                            result++;
                    }
                    else
                    {
                        // This test always holds in the else branch, since a node with no children
                        // was handled above.
                        if (tn.Nodes.Count > 0)
                        {
                            result = result + CountFolders(tn.Nodes);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Walks the path from the store root, adding any missing segment as a subfolder with no
        /// container class. The folder reached is stored in currentFolder, and its full path is
        /// returned.
        /// </summary>
        private String GetString(String path)
        {
            try
            {
                // Line breaks are removed before splitting, so "In\r\nbox" is treated as "Inbox".
                while (path.Contains("\r\n"))
                {
                    path = path.Replace("\r\n", "");
                }
                // Each segment is matched against the children of the folder reached by the
                // previous segment, starting from the store root.
                string[] strarray = path.Split(System.IO.Path.DirectorySeparatorChar);
                FolderInfo rootfolder = targetStore.RootFolder;

                foreach (string strln in strarray)
                {
                    // targetStore is already dereferenced above, so this check never changes the
                    // walk once the root is obtained.
                    if (targetStore != null)
                    {
                        try
                        {
                            IEnumerable<FolderInfo> oo = rootfolder.EnumerateFolders();
                            bool fnd = false;
                            // The loop does not break on a match, so if two child folders share a
                            // display name, the last one enumerated is used.
                            foreach (FolderInfo fo in oo)
                            {
                                if (fo.DisplayName == strln)
                                {
                                    fnd = true;
                                    rootfolder = fo;
                                }
                            }
                            // A new folder is added only when no child has the segment's exact
                            // name; the comparison is case-sensitive.
                            if (!fnd)
                            {
                                rootfolder = rootfolder.AddSubFolder(strln);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                currentFolder = rootfolder;
            }
            catch
            {
            }
            // The returned path is the full path of currentFolder as it stands after the walk.
            return currentFolder.RetrieveFullPath();
        }

        /// <summary>
        /// Resolves or creates the folder for a path and returns it without changing currentFolder.
        /// containerClass must not be null, because ToLower is called on it outside any try. When
        /// the path ends up empty, null is returned.
        /// </summary>
        private FolderInfo CreateTargetFolder(String path, string containerClass)
        {
            FolderInfo rootfolder = null;

            while (path.Contains("\r\n"))
            {
                path = path.Replace("\r\n", "");
            }
            try
            {
                // The test is for two backslash characters in the actual string. When they occur,
                // the text before the first double separator is dropped and the remaining pieces
                // are joined with single backslashes.
                if (path.Contains("\\\\"))
                {
                    string[] stringtable = path.Split(new string[] { "\\\\" }, StringSplitOptions.RemoveEmptyEntries);
                    if (stringtable.Count() > 0)
                    {
                        string sres = "";
                        int cnt = 0;
                        foreach (string st in stringtable)
                        {
                            if (cnt > 0)
                            {
                                // For example, "Store\\Inbox\\Work", written with double
                                // backslashes, becomes "Inbox\Work\". The trailing backslash stays
                                // on the result.
                                sres = sres + st + "\\";
                            }
                            cnt++;
                        }
                        // A path with no double separator passes through unchanged, first segment
                        // included.
                        path = sres;
                    }

                }
            }
            catch
            {
            }
            if (!string.IsNullOrEmpty(path))
            {
                // Single backslashes separate the folder levels that are walked from the store
                // root.
                string[] strarray = path.Split('\\');

                // The first matching test wins, in the order calendar, journal, task, sticky note,
                // contact. For example, "Calendar" becomes IPF.Appointment and "IPF.Task" becomes
                // IPF.Task. A class that matches none of them, such as "IPF.Note", is kept as
                // given.
                if (containerClass == "Appointment" || containerClass.ToLower().Contains("appointment") || containerClass.ToLower().Contains("calendar"))
                {
                    containerClass = "IPF.Appointment";
                }
                else if (containerClass == "IPM.Activity" || containerClass == "journal" || containerClass.ToLower().Contains("journal") || containerClass.ToLower().Contains("ipm.activity"))
                {
                    containerClass = "IPF.Journal";
                }
                else if (containerClass == "Task" || containerClass == "task" || containerClass.ToLower().Contains("task"))
                {
                    containerClass = "IPF.Task";
                }
                else if (containerClass == "Notes" || containerClass == "StickyNote" || containerClass.ToLower().Contains("stickynote"))
                {
                    containerClass = "IPF.StickyNote";
                }
                else if (containerClass == "Contact" || containerClass == "contact" || containerClass.ToLower().Contains("contact"))
                {
                    containerClass = "IPF.Contact";
                }

                // The walk starts at the root of the store opened by CreateNewPSTFile, so that
                // method must run first.
                rootfolder = targetStore.RootFolder;
                // The normalized class is saved here because containerClass is rewritten for each
                // created segment below.
                string pathClass = containerClass;
                foreach (string strln in strarray)
                {
                    if (targetStore != null)
                    {
                        try
                        {
                            IEnumerable<FolderInfo> oo = rootfolder.EnumerateFolders();
                            bool fnd = false;
                            foreach (FolderInfo fo in oo)
                            {
                                // Folders that already exist are reused by exact display name and
                                // keep whatever class they already have.
                                if (fo.DisplayName == strln)
                                {
                                    fnd = true;
                                    rootfolder = fo;
                                }
                            }
                            if (!fnd)
                            {
                                // Each created segment starts again from the path's class, so a
                                // missing "Inbox(Primary)" is IPF.Note while a calendar below it
                                // keeps IPF.Appointment; with an empty class, the name decides.
                                containerClass = pathClass;
                                // "Inbox(Primary)" always becomes a mail folder, even when the
                                // path's class is a calendar or contact class.
                                if (strln == "Inbox(Primary)")
                                {
                                    containerClass = "IPF.Note";
                                }
                                else if (containerClass == "")
                                {
                                    // With no class given, only these exact folder names map to a
                                    // special class; any other name becomes IPF.Note.
                                    if (strln == "Inbox")
                                    {
                                        containerClass = "IPF.Note";
                                    }
                                    else if (strln == "Contacts")
                                    {
                                        containerClass = "IPF.Contact";
                                    }
                                    else if (strln == "Calendar")
                                    {
                                        containerClass = "IPF.Appointment";
                                    }
                                    else if (strln == "Journal")
                                    {
                                        containerClass = "IPF.Journal";
                                    }
                                    else if (strln == "Notes")
                                    {
                                        containerClass = "IPF.StickyNote";
                                    }
                                    else if (strln == "Tasks")
                                    {
                                        containerClass = "IPF.Task";
                                    }
                                    else
                                    {
                                        containerClass = "IPF.Note";
                                    }
                                }

                                // The folder is created with the chosen class, and the next
                                // segment is looked up under it.
                                rootfolder = rootfolder.AddSubFolder(strln, containerClass);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
            // The result is the deepest folder reached, which may be short of the full path if a
            // step failed.
            return rootfolder;
        }

        /// <summary>
        /// SavingPath changes only when the dialog returns OK. The dialog is disposed whichever
        /// button closed it.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                SavingPath = dialog.SelectedPath.ToString();
                if (SavingPath != "")
                {
                    destinationTextBox.Text = SavingPath;
               }
            }
            dialog.Dispose();
        }

        private void exportButton_Click(object sender, EventArgs e)
        {
            // The flag is reset on every click, so it always matches the checkbox at the moment of
            // export.
            isSkipEmptyFolder = false;
            if (skipEmptyFoldersCheckBox.Checked)
            {
                isSkipEmptyFolder = true;
            }
            // The export needs a destination folder, because getPSTPath builds every output file
            // name under SavingPath.
            if (SavingPath == "")
            {
                MessageBox.Show("You need to select the path in which you need your PST file(s) to be converted into", "Error");
                return;
            }
            // The worker starts only when the button shows the caption with resource id 48214; any
            // other caption does nothing past the path check.
            if (exportButton.Text == StringResources.Get(48214))
            {
                if (SoftwareAs != "Server")
                {
                    MessageBox.Show("MSG files are not supported with other versions of NORVATEC Convert.\nThe purchased version of NORVATEC Convert uses only Server(OST).", "Error");
                }
                // The report list is cleared before each run, so it shows only the current export.
                reportListView.ClearObjects();
                // bgWorker_DoWork runs on a worker thread, and no completion handler is attached here.
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += new System.ComponentModel.DoWorkEventHandler(bgWorker_DoWork);
                bw.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Writes a multipart/mixed MIME message to path and returns path, or returns an empty
        /// string if the write fails. Address arguments are semicolon-separated lists, and
        /// attachments is a semicolon-separated list of file paths.
        /// </summary>
        private string Basict(string path, string messageName, string txtbody, string bodytype, string attachments, string from, string to, string cc, string bcc, string date, string subject)
        {
            String newpath = "";
            try
            {
                Mime message = new Mime();
                MimeEntity entity = message.MainEntity;
                entity.To = new AddressList();
                // to is trimmed before the empty test, so a list of only spaces adds no
                // recipients. The other address lists are tested before they are trimmed.
                to = to.Trim();
                if (to != "")
                {
                    try
                    {
                        // Empty pieces from a trailing or doubled ';' are skipped by the check
                        // below.
                        foreach (string str1 in Regex.Split(to, ";"))
                        {
                            if (str1 != "")
                            {
                                string[] parts = Regex.Split(str1, "<");
                                int i = 0;
                                String reciname = "";
                                String reciaddress = "";
                                i = parts.Length;
                                // An entry with no "<" is passed whole as a single-argument
                                // address.
                                if (i == 1)
                                {
                                    entity.To.Add(new MailboxAddress(str1));
                                }
                                else
                                {
                                    if (i > 1)
                                    {
                                        reciname = parts[0];
                                        reciaddress = parts[1];
                                        reciaddress = reciaddress.Replace(">", "");
                                    }
                                    // When the name and address are identical, only one value is
                                    // passed, so the same text is not written twice.
                                    if (reciname == reciaddress)
                                    {
                                        entity.To.Add(new MailboxAddress(reciname));
                                    }
                                    else
                                    {
                                        entity.To.Add(new MailboxAddress(reciname, reciaddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (from != "")
                {
                    try
                    {
                        // The From list is only created when from is non-empty, so an empty from
                        // leaves the entity's From unset.
                        entity.From = new AddressList();
                        from = from.Trim();
                        foreach (string str1 in Regex.Split(from, ";"))
                        {
                            if (str1 != "")
                            {
                                string[] parts = Regex.Split(str1, "<");
                                int i = 0;
                                i = parts.Length;
                                if (i == 1)
                                {
                                    entity.From.Add(new MailboxAddress(str1));
                                }
                                else
                                {
                                    String friendly = "";
                                    String address = "";
                                    if (i > 1)
                                    {
                                        friendly = parts[0];
                                        address = parts[1];
                                        address = address.Replace(">", "");
                                    }

                                    if (friendly == address)
                                    {
                                        entity.From.Add(new MailboxAddress(friendly));
                                    }
                                    else
                                    {
                                        entity.From.Add(new MailboxAddress(friendly, address));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (cc != "")
                {
                    try
                    {
                        entity.Cc = new AddressList();
                        cc = cc.Trim();
                        foreach (string str1 in Regex.Split(cc, ";"))
                        {
                            if (str1 != "")
                            {
                                string[] parts = Regex.Split(str1, "<");
                                int i = 0;
                                i = parts.Length;
                                if (i == 1)
                                {
                                    entity.Cc.Add(new MailboxAddress(str1));
                                }
                                else
                                {
                                    String ccname = "";
                                    String ccaddress = "";
                                    if (i > 1)
                                    {
                                        ccname = parts[0];
                                        ccaddress = parts[1];
                                        ccaddress = ccaddress.Replace(">", "");
                                    }

                                    if (ccname == ccaddress)
                                    {
                                        entity.Cc.Add(new MailboxAddress(ccname));
                                    }
                                    else
                                    {
                                        entity.Cc.Add(new MailboxAddress(ccname, ccaddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                if (bcc != "")
                {
                    try
                    {
                        entity.Bcc = new AddressList();
                        bcc = bcc.Trim();
                        foreach (string str1 in Regex.Split(bcc, ";"))
                        {
                            if (str1 != "")
                            {
                                string[] parts = Regex.Split(str1, "<");
                                int i = 0;
                                i = parts.Length;
                                if (i == 1)
                                {
                                    entity.Bcc.Add(new MailboxAddress(str1));
                                }
                                else
                                {
                                    String bccname = "";
                                    String bccaddress = "";
                                    if (i > 1)
                                    {
                                        bccname = parts[0];
                                        bccaddress = parts[1];
                                        bccaddress = bccaddress.Replace(">", "");
                                    }

                                    if (bccname == bccaddress)
                                    {
                                        entity.Bcc.Add(new MailboxAddress(bccname));
                                    }
                                    else
                                    {
                                        entity.Bcc.Add(new MailboxAddress(bccname, bccaddress));
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The date is parsed with the current culture's rules. Text that cannot be parsed
                // leaves the Date header unset instead of failing the message.
                if (date != null && date != "")
                {
                    try
                    {
                        entity.Date = DateTime.Parse(date);
                    }
                    catch
                    {
                    }
                }
                // A null subject leaves the header unset, while an empty string sets an empty
                // subject.
                if (subject != null)
                {
                    entity.Subject = subject;
                }
                try
                {
                    // The entity is made multipart before any child is added, so attachments and
                    // the body become separate parts.
                    entity.ContentType = MediaType_enum.Multipart_mixed;
                    if (attachments != "")
                    {
                        String[] files = Regex.Split(attachments, ";");
                        foreach (String fil in files)
                        {
                            if (fil != "")
                            {
                                // Each attachment is named after its file name only. For example,
                                // "C:\tmp\a.pdf" is attached as "a.pdf", Base64-encoded as
                                // application/octet-stream.
                                newpath = Path.GetFileName(fil);
                                MimeEntity attachment = entity.ChildEntities.Add();
                                attachment.ContentType = MediaType_enum.Application_octet_stream;
                                attachment.ContentDisposition = ContentDisposition_enum.Attachment;
                                attachment.ContentTransferEncoding = ContentTransferEncoding_enum.Base64;
                                attachment.ContentDisposition_FileName = newpath;
                                // An unreadable file ends this try, so that attachment and every
                                // later one are skipped, but the body is still added.
                                attachment.DataFromFile(fil);
                            }
                        }
                    }
                }
                catch
                {
                }
                try
                {
                    // The body part is added after the attachments. "Inline" gives plain text,
                    // "Body" gives HTML, and any other bodytype adds a child part with no content
                    // set here.
                    MimeEntity textBody = entity.ChildEntities.Add();
                    if (bodytype == "Inline")
                    {
                        textBody.ContentType = MediaType_enum.Text_plain;
                        textBody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        textBody.ContentDisposition = ContentDisposition_enum.Inline;
                        textBody.DataText = txtbody;
                    }
                    else if (bodytype == "Body")
                    {
                        textBody.ContentType = MediaType_enum.Text_html;
                        textBody.ContentTransferEncoding = ContentTransferEncoding_enum.QuotedPrintable;
                        textBody.ContentDisposition = ContentDisposition_enum.Inline;
                        textBody.DataText = txtbody;
                    }
                }
                catch
                {
                }
                // The file is written only after all parts are built. A failure in this call
                // reaches the outer catch and empties the return value.
                message.ToFile(path);
            }
            catch
            {
                path = "";
            }
            // An empty path is returned when ToFile, or anything outside the inner tries, fails;
            // failures inside those are swallowed and the message is still written.
            return path;
        }
        /// <summary>
        /// Removes CRLF pairs first and then bare LFs. For example, "a\r\nb\nc" becomes "abc"; a
        /// lone CR is left as it is.
        /// </summary>
        private String EditNewLine(String str)
        {
            str = str.Replace("\r\n", "");
            str = str.Replace("\n", "");
            return str;
        }
        /// <summary>
        /// Copies headers from every MIME entity into message. Each sender field is overwritten by
        /// every address found, so the last From address of the last entity that has one wins.
        /// Recipients are appended for every entity, so the same address in two entities is added
        /// twice.
        /// </summary>
        private void Assignvalues(Mime emx, MapiMessage message)
        {
            if (emx.MimeEntities != null)
            {
                for (int k = 0; k < emx.MimeEntities.Length; k++)
                {
                    if (emx.MimeEntities[k].From != null)
                    {
                        try
                        {
                            AddressList addresslist = emx.MimeEntities[k].From;

                            for (int l = 0; l < addresslist.Count; l++)
                            {

                                if (addresslist[l] != null)
                                {
                                    try
                                    {
                                        // The cast throws for an address that is not a mailbox,
                                        // such as a group. The catch then skips just that address.
                                        MailboxAddress mailboxaddress = (MailboxAddress)addresslist[l];
                                        if (mailboxaddress != null)
                                        {
                                            // Sender name and address are also copied into the
                                            // sent-representing fields, so both sets agree.
                                            message.SenderName = EditNewLine(mailboxaddress.DisplayName);
                                            message.SenderEmailAddress = EditNewLine(mailboxaddress.EmailAddress);
                                            message.SenderSmtpAddress = EditNewLine(mailboxaddress.EmailAddress);
                                            message.SentRepresentingName = EditNewLine(mailboxaddress.DisplayName);
                                            message.SentRepresentingEmailAddress = EditNewLine(mailboxaddress.EmailAddress);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (emx.MimeEntities[k].Cc != null)
                    {
                        try
                        {
                            AddressList cclist = emx.MimeEntities[k].Cc;

                            for (int m = 0; m < cclist.Count; m++)
                            {

                                if (cclist[m] != null)
                                {
                                    try
                                    {
                                        MailboxAddress mailboxaddress = (MailboxAddress)cclist[m];
                                        if (mailboxaddress != null)
                                        {
                                            // Cc recipients are added as address and display name,
                                            // with line breaks removed from both.
                                            message.Recipients.Add(EditNewLine(mailboxaddress.EmailAddress), EditNewLine(mailboxaddress.DisplayName), MapiRecipientType.MAPI_CC);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (emx.MimeEntities[k].Bcc != null)
                    {
                        try
                        {
                            AddressList bcclist = emx.MimeEntities[k].Bcc;

                            for (int m = 0; m < bcclist.Count; m++)
                            {

                                if (bcclist[m] != null)
                                {
                                    try
                                    {
                                        MailboxAddress mailboxaddress = (MailboxAddress)bcclist[m];
                                        if (mailboxaddress != null)
                                        {
                                            message.Recipients.Add(EditNewLine(mailboxaddress.EmailAddress), EditNewLine(mailboxaddress.DisplayName), MapiRecipientType.MAPI_BCC);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (emx.MimeEntities[k].To != null)
                    {
                        try
                        {
                            AddressList reclist = emx.MimeEntities[k].To;

                            for (int m = 0; m < reclist.Count; m++)
                            {

                                if (reclist[m] != null)
                                {
                                    try
                                    {
                                        MailboxAddress mailboxaddress = (MailboxAddress)reclist[m];
                                        if (mailboxaddress != null)
                                        {
                                            // To recipients are added with the address as parsed;
                                            // only the display name has line breaks removed.
                                            message.Recipients.Add(mailboxaddress.EmailAddress, EditNewLine(mailboxaddress.DisplayName), MapiRecipientType.MAPI_TO);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // Each entity with a subject overwrites the previous one, so the last entity
                    // that has a subject wins.
                    if (emx.MimeEntities[k].Subject != null)
                    {
                        message.Subject = emx.MimeEntities[k].Subject;
                    }
                }
                // Delivery and submit times both come from the main entity's Date, and are set
                // only when the entity list is not null.
                message.DeliveryTime = emx.MainEntity.Date;
                message.ClientSubmitTime = emx.MainEntity.Date;
            }
        }

        /// <summary>
        /// Decodes the bytes with StreamReader's default behavior, which is UTF-8 unless a byte
        /// order mark names another encoding.
        /// </summary>
        private static string getStringFromByteArray(byte[] buffer)
        {
            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
        /// <summary>
        /// Does nothing while currentFolder is null. Errors from Mime.Parse are not caught here and
        /// reach the caller.
        /// </summary>
        private void CreateMessage(String filetmp)
        {
            if (currentFolder != null)
            {
                // Parsing happens before any message is built, so a file that cannot be parsed
                // throws before anything is added to the folder.
                Mime mime = Mime.Parse(filetmp);
                MimeEntity[] mimeentites = mime.MimeEntities;
                MapiMessage tempmessage = new MapiMessage();
                // When the parse yields no entity list, an empty message is still added to the
                // folder below.
                if (mimeentites != null)
                {
                    try
                    {
                        // Header copying and the read flag share one try, so if copying fails the
                        // message may be added unread.
                        Assignvalues(mime, tempmessage);
                        tempmessage.SetMessageFlags(MapiMessageFlags.MSGFLAG_READ);
                    }
                    catch
                    {
                    }
                    for (int k = 0, kLength = mime.Attachments.Length; k < kLength; k++)
                    {
                        // Only parts with a file name become attachments. If adding the decoded
                        // data fails, the raw encoded data is tried instead.
                        if (mime.Attachments[k].ContentDisposition_FileName != null)
                        {
                            try
                            {
                                tempmessage.Attachments.Add(mime.Attachments[k].ContentDisposition_FileName, mime.Attachments[k].Data);
                            }
                            catch
                            {
                                try
                                {
                                    tempmessage.Attachments.Add(mime.Attachments[k].ContentDisposition_FileName, mime.Attachments[k].DataEncoded);
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                    try
                    {
                        // The body is chosen in order: HTML, then plain text, then raw entity
                        // data. Plain text containing "InlineData" is stored as RTF.
                        if (mime.BodyHtml != null)
                        {
                            tempmessage.SetBodyContent(mime.BodyHtml, BodyContentType.Html);
                        }
                        else if (mime.BodyText != null)
                        {
                            if (mime.BodyText.Contains("InlineData"))
                            {
                                tempmessage.SetBodyContent(mime.BodyText, BodyContentType.Rtf);
                            }
                            else
                            {
                                tempmessage.SetBodyContent(mime.BodyText, BodyContentType.PlainText);
                            }
                        }
                        else
                        {
                            int co = mime.MimeEntities.Length;
                            if (co > 0)
                            {
                                // Each entity with data that is not an attachment overwrites the body
                                // set by the one before, so the last such entity decides it.
                                for (int j = 0; j < co; j++)
                                {
                                    MimeEntity me = mime.MimeEntities[j];
                                    if (me.Data != null && me.ContentDisposition != ContentDisposition_enum.Attachment)
                                    {
                                        byte[] d = me.Data;
                                        tempmessage.SetBodyContent(getStringFromByteArray(d), BodyContentType.Rtf);
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The message is added even if header, attachment or body steps failed, so partly
                // filled messages can reach the store.
                currentFolder.AddMessage(tempmessage);
            }
        }

        private void CreateDirectory(string nwpath)
        {
                // Creates each folder level in turn. For example, "C:\out\a" checks "C:\", then
                // "C:\out\", then "C:\out\a\", creating only those that are missing.
                String[] tmpdir = nwpath.Split('\\');
                String tmpd = "";
                for (int j = 0; j < tmpdir.Length; j++)
                {
                    tmpd = tmpd + tmpdir[j] + "\\";
                    if (!Directory.Exists(tmpd))
                    {
                        Directory.CreateDirectory(tmpd);
                    }
                }
        }
        /// <summary>
        /// Returns the .pst path for the next output file and stores it in destinationpath. In
        /// split mode, each call produces a new numbered name and uses up one value of
        /// splitFileNumber.
        /// </summary>
        public String getPSTPath(String SelectedFolder)
        {
            if (splitCheckBox.Checked)
            {
                newStoreName = DestinationStoreName;
                newStoreName = newStoreName.Replace(".ost", "");
                newStoreName = newStoreName.Replace(".pst", "");
                // For example, with DestinationStoreName "mail.ost" and splitFileNumber = 2, newStoreName
                // becomes "mail(2)" and the counter moves to 3. The counter only advances in
                // this branch.
                newStoreName = newStoreName + "(" + splitFileNumber.ToString() + ")";
                splitFileNumber++;
            }
            else
            {
                // Without split mode, the name is used as given, so an extension such as ".ost"
                // stays in the name before ".pst" is appended.
                newStoreName = DestinationStoreName;

            }
            // Continuing the example, this yields "<folder>\mail(2).pst". CreateNewPSTFile reads
            // newStoreName, so the name set above is also the store display name.
            String pstfullpath = SavingPath + "\\" + newStoreName + ".pst";
            // A taken name gets the time, whose digits follow the current culture's date format
            // with '/', '\', ':' and spaces removed, and a number after it if that is taken too.
            if (File.Exists(pstfullpath))
            {
                string Date = DateTime.Now.ToString();
                Date = Date.Replace("/", "");
                Date = Date.Replace("\\","");
                Date = Date.Replace(":", "");
                Date = Date.Replace(" ", "");
                pstfullpath = SavingPath +"\\"+ newStoreName +Date+ ".pst";
                // Numbers count up from 1 until a name is free. For example, "mail(2)" gives
                // "mail(2)<time>(1).pst", then "(2)", and so on.
                for (int n = 1; File.Exists(pstfullpath); n++)
                {
                    pstfullpath = SavingPath + "\\" + newStoreName + Date + "(" + n + ").pst";
                }
            }
            // destinationpath always holds the last path returned, so a later call replaces it.
            destinationpath = pstfullpath;
            return pstfullpath;
        }
    }

}
