/*
 * Copies mail folders from local personal storage (PST/OST) files into a Gmail account over IMAP,
 * showing a list of source files and a progress log with one row per folder. On load, each source
 * file that has no mailbox gets one by matching the part of its file name before '@' against the
 * mailbox list, and the caller's folder tree is flattened so that checked folders can be looked up
 * by path. Start Migrate runs StartMigration on a background worker. For each file it opens the
 * storage with Aspose.Email, recreates the path of each checked folder on the server and appends
 * each message as a temporary .eml file. When InvokeRequired, control updates from the worker go
 * through Invoke, and the Close button acts as Stop while a run is in progress.
 */
#region Directives

using Aspose.Email.Clients.Imap;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

#endregion Directives

namespace QuameDor.projects.OSTConverter
{
    /// <summary>
    /// Class Name        : MigrateToGmail
    /// Description       : Used to migrate all the mailbox folders to Gmail
    /// </summary>
    public partial class MigrateToGmail : Form
    {
        #region Attributes

        private string _SoftwareAs;
        private Product _pd;
        /// <summary>
        /// Holds the folder list of the source file being processed. StartMigration overwrites it
        /// with each file's FolderList, so during a run it holds only the current file's folders.
        /// </summary>
        private List<clsFolderList> _FolderList;
        /// <summary>
        /// IMAP connection used for every folder lookup, creation, selection, subscription and
        /// append during a run. It must be connected and logged in before Start Migrate is pressed.
        /// </summary>
        private ImapClient _imapclientservices;
        /// <summary>
        /// Mailbox that MigrateToGmail_Load assigns to any source file whose name matches no entry
        /// of MailBoxList.
        /// </summary>
        private string _defaultusername;
        private string _usertype;
        /// <summary>
        /// Source files shown in the upper list. Load reads and writes each item's Mailbox and
        /// Status, and StartMigration reads its FilePath and FolderList.
        /// </summary>
        private List<sourceFileList> _sourceFileListData;
        /// <summary>
        /// Directory where SaveMessage writes each temporary .eml file before appending it. The
        /// file name is joined to it with a backslash.
        /// </summary>
        private string _tempPath;
        /// <summary>
        /// Tree whose checked nodes decide which folders are migrated. Its node FullPath values
        /// must equal those of each clsFolderList.TreeNode for isCheckedToMove to find them.
        /// </summary>
        private TreeView _treeView;
        /// <summary>
        /// Mailbox addresses that Load compares, by their part before '@', with source file names.
        /// </summary>
        private List<string> _MailBoxList;
        private bool _connecting_thread;
        public string SoftwareAs
        {
            get { return this._SoftwareAs; }
            set { this._SoftwareAs = value; }
        }
        public Product pd
        {
            get { return this._pd; }
            set { this._pd = value; }
        }
        public List<clsFolderList> FolderList
        {
            get { return this._FolderList; }
            set { this._FolderList = value; }
        }
        public ImapClient imapclientservices
        {
            get { return this._imapclientservices; }
            set { this._imapclientservices = value; }
        }
        public string defaultusername
        {
            get { return this._defaultusername; }
            set { this._defaultusername = value; }
        }
        public string usertype
        {
            get { return this._usertype; }
            set { this._usertype = value; }
        }
        public List<sourceFileList> sourceFileListData
        {
            get { return this._sourceFileListData; }
            set { this._sourceFileListData = value; }
        }
        public string tempPath
        {
            get { return this._tempPath; }
            set { this._tempPath = value; }
        }
        public TreeView treeView
        {
            get { return this._treeView; }
            set { this._treeView = value; }
        }
        public List<string> MailBoxList
        {
            get { return this._MailBoxList; }
            set { this._MailBoxList = value; }
        }
        public bool connecting_thread
        {
            get { return this._connecting_thread; }
            set { this._connecting_thread = value; }
        }
        /// <summary>
        /// Read by the main window when this form closes: it disposes the form when the title
        /// equals the one it looks for. Nothing in this form sets it.
        /// </summary>
        public string box_title { get; set; }
        string rootFolder;


        /// <summary>
        /// Source file name without its directory or extension. It prefixes every IMAP path built
        /// for that file.
        /// </summary>
        private string selectedfileName;
        private string SourceFileOST;


        /// <summary>
        /// Every descendant of the root nodes of treeView, flattened in Load so that
        /// isCheckedToMove can search by FullPath. The roots themselves are not in it.
        /// </summary>
        private List<TreeNode> tvNodeList;
        private ImapFolderInfoCollection imapFolders;
        /// <summary>
        /// Set to true by the Stop button on the UI thread. The worker polls it before each file,
        /// each folder and each message, so the current message always finishes. Each new run
        /// sets it back to false.
        /// </summary>
        private bool cancelRequested;

        /// <summary>
        /// Storage opened for the file being migrated. ExtractMessage reads messages through it,
        /// and it is disposed at the end of each file.
        /// </summary>
        private PersonalStorage pstStorage;
        private PersonalStorage secondaryStorage;
        /// <summary>
        /// Target IMAP folder for the current source folder. StartMigration sets it, and
        /// SaveMessageInGmail and SaveMessage append into it by name.
        /// </summary>
        private ImapFolderInfo currentImapFolder;
        private FolderInfo currentFolderInfo;

        private List<savingLogProgress> savingLogDataList;
        /// <summary>
        /// Log row for the folder being migrated. Its saved count is updated on the worker thread,
        /// and the row is refreshed on the UI thread.
        /// </summary>
        private savingLogProgress currentProgress;

        private System.ComponentModel.IContainer components;
        private BrightIdeasSoftware.FastObjectListView fastObjectListView1;
        private BrightIdeasSoftware.OLVColumn olvColumn1;
        private BrightIdeasSoftware.OLVColumn olvColumn2;
        private BrightIdeasSoftware.OLVColumn olvColumn3;
        private BrightIdeasSoftware.FastObjectListView fastObjectListView2;
        private BrightIdeasSoftware.OLVColumn olvColumn4;
        private BrightIdeasSoftware.OLVColumn olvColumn5;
        private BrightIdeasSoftware.OLVColumn olvColumn6;
        private MetroFramework.Controls.MetroProgressBar progressBar1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btn_close;
        private System.Windows.Forms.Button btn_StartMigrate;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox2;
        private MetroFramework.Controls.MetroTabControl metroTabControl1;
        private MetroFramework.Controls.MetroTabPage metroTabPage1;
        #endregion Attributes

        #region Constructors

        public MigrateToGmail()
        {
            rootFolder = "INBOX";
            tvNodeList = new List<TreeNode>();
            selectedfileName = "";
            SourceFileOST = "";
            InitializeComponent();
        }

        #endregion Constructors

        /// <summary>
        /// One button serves both purposes. While StartMigration has set its text to "Stop", a
        /// press only raises cancelRequested, and the worker stops at its next check. Comparing the
        /// text ties this handler to the exact strings StartMigration writes.
        /// </summary>
        private void btn_Cancel_Click(System.Object e, System.EventArgs o)
        {
            if (btn_close.Text == "Stop")
            {
                cancelRequested = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// Each click starts a new BackgroundWorker that runs StartMigration off the UI thread. No
        /// completion handler is attached, so StartMigration resets the buttons and the label
        /// itself. The try here covers only creating and starting the worker.
        /// </summary>
        private void btn_StartMigrate_Click(System.Object e, System.EventArgs o)
        {
            try
            {
                BackgroundWorker bg = new BackgroundWorker();
                bg.DoWork += new DoWorkEventHandler(StartMigration);
                bg.RunWorkerAsync();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Runs when the form is first shown. It fills in missing mailboxes, adds the source files
        /// to the upper list and builds tvNodeList. MailBoxList, sourceFileListData and treeView
        /// must be set before the form is shown.
        /// </summary>
        private void MigrateToGmail_Load(System.Object e, System.EventArgs o)
        {
            try
            {
                foreach (sourceFileList s in sourceFileListData)
                {
                    // OST file have mailbox assoceiation in listdatafile list in bat file when OST converter start from command line 
                    // POP and IMAP doesn't have assoceation in data file, mailbox translate from selected mailbox from GUI.

                    if (string.IsNullOrEmpty(s.Mailbox) == true)
                    {
                        try
                        {
                            // Only files that arrive without a mailbox are reset to "Unsaved".
                            // Files that already have a mailbox keep their status.
                            s.Status = "Unsaved";

                            bool IsMatchedFile = false;
                            string FilenameWithoutDomain = s.FileName;

                            string[] EmailIdArray = FilenameWithoutDomain.Split('@');
                            if (EmailIdArray.Count() > 1)
                            {
                                FilenameWithoutDomain = EmailIdArray[0];
                            }

                            foreach (string myItem in MailBoxList)
                            {
                                try
                                {
                                    string mailboxName = "";
                                    // An entry without '@' leaves mailboxName empty, so that entry
                                    // matches only a file whose part before '@' is empty.
                                    string[] mailboxNameArray = myItem.Split('@');
                                    if (mailboxNameArray.Count() > 1)
                                    {
                                        mailboxName = mailboxNameArray[0];
                                    }

                                    if (FilenameWithoutDomain.ToLower() == mailboxName.ToLower())
                                    {
                                        IsMatchedFile = true;
                                        s.Mailbox = myItem;
                                        break;
                                    }
                                }
                                catch
                                {
                                }
                            }
                            // When nothing matches, including when MailBoxList is empty, the file
                            // falls back to defaultusername.
                            if (IsMatchedFile == false)
                            {
                                s.Mailbox = defaultusername;
                            }
                        }
                        catch { }
                    }
                }
            }
            catch
            { }

            // Rows are added after the mailboxes are filled in, so the list shows the final values
            // without a refresh.
            fastObjectListView1.AddObjects(sourceFileListData);
            // Only the descendants of the roots go into tvNodeList, because BuildTreeNodeList adds
            // the children of the node it is given, not the node itself.
            foreach (TreeNode tn in treeView.Nodes)
            {
                BuildTreeNodeList(tvNodeList, tn);
            }
        }

        /// <summary>
        /// Appends every descendant of Node to Nodes in depth-first pre-order, each parent before
        /// its children, with one recursive call per child. Calling it twice on the same list adds
        /// duplicates, which isCheckedToMove tolerates because it stops at the first match.
        /// </summary>
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode tn in Node.Nodes)
            {
                Nodes.Add(tn);
                BuildTreeNodeList(Nodes, tn);
            }
        }

        /// <summary>
        /// Create sub folder in Gmail for a <see cref="folderContainerClass"/> type for local folder name
        /// </summary>
        /// <param name="treenodepath">Folder path of local node - treenode.FullPath</param>
        /// <param name="folderContainerClass">Folder container class of that folder. - ReportFolder.ContainerClass </param>
        /// <returns></returns>
        private ImapFolderInfo CreateMappedFolder(string treenodepath, string folderContainerClass)
        {
            try
            {
                ImapFolderInfo temp = null;

                string tempCurrentlevel = "";

                if (string.IsNullOrEmpty(treenodepath) == false)
                {
                    // Create Folder tree on IMAP server
                    try
                    {
                        // Both separators are accepted and empty segments are dropped, so
                        // john\\Inbox\Sub yields john, Inbox and Sub. The prefixes "john",
                        // "john/Inbox" and "john/Inbox/Sub" are then checked in that order and
                        // created if absent, so each parent exists before its child.
                        string[] levels = treenodepath.Split(new String[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries);

                        foreach (string level in levels)
                        {
                            try
                            {
                                if (!string.IsNullOrEmpty(level))
                                {
                                    tempCurrentlevel = tempCurrentlevel + level;
                                    if (imapclientservices.ExistFolder(tempCurrentlevel) != true)
                                    {
                                        imapclientservices.CreateFolder(tempCurrentlevel);
                                    }
                                    tempCurrentlevel = tempCurrentlevel + '/';
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                    catch
                    {
                    }
                    // Drops the trailing '/' after the last level. When the path had no non-empty
                    // segments, the prefix is empty, Substring throws, and the catch below returns
                    // null.
                    treenodepath = tempCurrentlevel.Substring(0, tempCurrentlevel.Length - 1);

                    // The full path is checked again, and the folder is created if missing, before
                    // its info is fetched.
                    if (imapclientservices.ExistFolder(treenodepath))
                    {
                        temp = imapclientservices.GetFolderInfo(treenodepath);
                    }
                    else
                    {
                        imapclientservices.CreateFolder(treenodepath);
                        temp = imapclientservices.GetFolderInfo(treenodepath);
                    }
                }

                // temp stays null when treenodepath is null or empty.
                return temp;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Create folder with given path and return respective folder
        /// If folder is null, return Inbox
        /// </summary>
        /// <param name="treenodepath">Folder path</param>
        /// <param name="folderContainerClass">Container class for folder path</param>
        /// <returns>Folder for given path</returns>
        private ImapFolderInfo TryGetMappedFolder(string treenodepath, string folderContainerClass)
        {
            // Falls back to the INBOX entry of imapFolders when the folder cannot be created. If imapFolders is
            // null or holds no INBOX, null is returned, and StartMigration skips the folder.
            ImapFolderInfo temp = null;
            try
            {
                temp = CreateMappedFolder(treenodepath, folderContainerClass);

                if (temp == null)
                {
                    if (imapFolders != null)
                    {
                        foreach (ImapFolderInfo imapFolderInfo in imapFolders)
                        {
                            if (imapFolderInfo.Name == "INBOX")
                            {
                                temp = imapFolderInfo;
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.Message);
                if (imapFolders != null)
                {
                    foreach (ImapFolderInfo imapFolderInfo in imapFolders)
                    {
                        if (imapFolderInfo.Name == "INBOX")
                        {
                            temp = imapFolderInfo;
                            break;
                        }
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Runs on the BackgroundWorker thread. For each source file it opens the storage. For each
        /// folder whose tree node is checked, it maps the folder to an IMAP folder, selects it and
        /// appends its messages one by one, adding a progress row for that folder. Exceptions are
        /// swallowed per message and around each file, so a failure skips the rest of that file
        /// only. The file still ends as "Done" unless Stop was pressed.
        /// </summary>
        private void StartMigration(System.Object sender, DoWorkEventArgs e)
        {
            // Reset on the worker, so a Stop from an earlier run does not cancel this one.
            cancelRequested = false;
            // This pattern repeats below. UI changes run directly when the code is already on the
            // UI thread and are otherwise marshalled by Invoke, which blocks the worker until the
            // change is done.
            if (btn_close.InvokeRequired)
            {
                btn_close.Invoke(new MethodInvoker(delegate
                {
                    btn_close.Text = "Stop";
                }));
            }
            else
            {
                btn_close.Text = "Stop";
            }

            // With no source files nothing is migrated, but the button text is still set back to
            // "Close" at the end.
            if (sourceFileListData.Count > 0)
            {
                try
                {
                    #region Foreach Source file
                    foreach (sourceFileList item in sourceFileListData)
                    {
                        {
                            #region Get Scan Tree

                            SourceFileOST = item.FilePath;
                            // FolderList, SourceFileOST and selectedfileName are fields shared
                            // with the helper methods, and they are overwritten for each file.
                            FolderList = item.FolderList;
                            selectedfileName = Path.GetFileNameWithoutExtension(SourceFileOST);

                            #region Migration
                            // A file without a folder list, and any file reached after Stop, is
                            // skipped but still gets its final status below.
                            if (FolderList != null && cancelRequested == false)
                            {
                                if (btn_StartMigrate.InvokeRequired)
                                {
                                    btn_StartMigrate.Invoke(new MethodInvoker(delegate
                                    {
                                        btn_StartMigrate.Enabled = false;
                                        item.Status = "Saving";
                                    }));
                                }
                                else
                                {
                                    btn_StartMigrate.Enabled = false;
                                    item.Status = "Saving";
                                }

                                try
                                {

                                    // _pst and pstStorage refer to the same object. The finally
                                    // below disposes it after all folders of this file. A failure
                                    // to open the file skips it through the outer catch.
                                    PersonalStorage _pst = pstStorage = PersonalStorage.FromFile(SourceFileOST);
                                    {
                                        try
                                        {
                                            foreach (clsFolderList _item in FolderList)
                                            {
                                                // A folder is migrated only when a node in
                                                // tvNodeList has the same FullPath and is checked.
                                                if (isCheckedToMove(_item.TreeNode.FullPath) && cancelRequested == false)
                                                {
                                                    // The folder is looked up by its EntryId in the
                                                    // storage opened here, which also extracts its
                                                    // messages.
                                                    FolderInfo _ReportFolder = pstStorage.GetFolderById(_item.folderInfo.EntryId);
                                                    // The IMAP path starts with the file name. For
                                                    // "C:\mail\john.ost" and a full path such as "Top of
                                                    // Personal Folders\Inbox", the removal leaves
                                                    // "john\\Inbox", which CreateMappedFolder turns into
                                                    // "john/Inbox".
                                                    string folderPath = selectedfileName + "\\" + _ReportFolder.RetrieveFullPath().ToString();
                                                    folderPath = folderPath.Replace("Top of Personal Folders", "");
                                                    folderPath = folderPath.Replace("Top of Personal Folders", "");

                                                    // A null result means that even the INBOX fallback
                                                    // was not found, and the folder is skipped.
                                                    currentImapFolder = TryGetMappedFolder(folderPath, _ReportFolder.ContainerClass);

                                                    if (currentImapFolder != null && cancelRequested == false)
                                                    {
                                                        try
                                                        {
                                                            // SaveMessage appends to currentImapFolder by name,
                                                            // so a selection that fails here does not send this
                                                            // folder's messages to the folder selected before.
                                                            imapclientservices.SelectFolder(currentImapFolder.Name);
                                                            // Subscribing makes the folder appear in IMAP
                                                            // clients that list only subscribed folders.
                                                            imapclientservices.SubscribeFolder(imapclientservices.CurrentFolder.Name);
                                                        }
                                                        catch (Exception ex)
                                                        {
                                                            Console.WriteLine(ex.Message);
                                                        }
                                                        try
                                                        {

                                                            #region "Messages"
                                                            // ContentCount is read before the messages are
                                                            // enumerated. It serves as the total for the label,
                                                            // the log row and the progress bar.
                                                            int loaded_message_count = _ReportFolder.ContentCount; // to save savinglog file

                                                            #region savinglog
                                                            {
                                                                // A new row is added for each folder, so a file with
                                                                // several checked folders shows several rows.
                                                                currentProgress = new savingLogProgress() { mailbox_name = selectedfileName, folder_path = _ReportFolder.RetrieveFullPath().ToString(), loaded_message_count = loaded_message_count, saved_message_count = 0 };
                                                                if (btn_StartMigrate.InvokeRequired)
                                                                {
                                                                    btn_StartMigrate.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        label1.Text = "Total loaded messages : ";
                                                                        label1.Text = "Total loaded messages : " + loaded_message_count.ToString() + " messages";
                                                                        if (currentProgress != null)
                                                                        {
                                                                            fastObjectListView2.AddObject(currentProgress);
                                                                            fastObjectListView2.RefreshObject(currentProgress);
                                                                            fastObjectListView2.EnsureVisible(fastObjectListView2.GetItemCount() - 1);   // Ensure that the newly added item is visible.
                                                                        }
                                                                    }));
                                                                }
                                                                else
                                                                {
                                                                    if (currentProgress != null)
                                                                    {
                                                                        fastObjectListView2.AddObject(currentProgress);
                                                                        fastObjectListView2.RefreshObject(currentProgress);
                                                                        fastObjectListView2.EnsureVisible(fastObjectListView2.GetItemCount() - 1);   // Ensure that the newly added item is visible.
                                                                    }
                                                                    label1.Text = "Total loaded messages : ";
                                                                    label1.Text = "Total loaded messages : " + loaded_message_count.ToString() + " messages";
                                                                }
                                                            }
                                                            #endregion

                                                            System.Collections.Generic.IEnumerable<MessageInfo> MessageInfoIEnumerationList = _ReportFolder.EnumerateMessages();
                                                            if (btn_StartMigrate.InvokeRequired)
                                                            {
                                                                btn_StartMigrate.Invoke(new MethodInvoker(delegate
                                                                {
                                                                    // Maximum is ContentCount plus one. It stays at
                                                                    // least 1 for an empty folder, and savedcount can
                                                                    // reach ContentCount without exceeding it.
                                                                    progressBar1.Maximum = loaded_message_count + 1;
                                                                }));
                                                            }
                                                            else
                                                            {
                                                                progressBar1.Maximum = loaded_message_count + 1;
                                                            }
                                                            // An empty folder still gets its log row and its
                                                            // IMAP folder, but no messages are read.
                                                            if (loaded_message_count > 0)
                                                            {
                                                                #region MessageLoop
                                                                int savedcount = 0;
                                                                foreach (MessageInfo messageInfo in MessageInfoIEnumerationList)
                                                                {
                                                                    if (SoftwareAs == "Unlimited" && savedcount > 29)
                                                                    {
                                                                        break;
                                                                    }


                                                                    // After Stop, the loop keeps enumerating but does
                                                                    // nothing with the remaining messages.
                                                                    if (cancelRequested == false)
                                                                    {
                                                                        try
                                                                        {
                                                                            Aspose.Email.Mapi.MapiMessage _message = pstStorage.ExtractMessage(messageInfo);
                                                                            {
                                                                                // Message classes are compared in lower case by
                                                                                // substring. For example, "IPM.Contact" and
                                                                                // "IPM.Contact.Group" are both skipped, and rule,
                                                                                // configuration and deferred-action items are never
                                                                                // appended.
                                                                                if (!_message.MessageClass.ToLower().Contains("ipm.note.rules.") && !_message.MessageClass.ToLower().Contains("ipm.contact.book") &&
                                                                                    !_message.MessageClass.ToLower().Contains("ipm.configuration") && !_message.MessageClass.ToLower().Contains("ipm.deferredaction") && !_message.MessageClass.ToLower().Contains("ipm.extendedrule.message") &&
                                                                                    !_message.MessageClass.ToLower().Contains("ipm.contact"))
                                                                                {
                                                                                    SaveMessageInGmail(_message.MessageClass, _message);
                                                                                }

                                                                                // Skipped items still count as saved, so the count
                                                                                // and the progress bar advance once per extracted
                                                                                // item. An item whose extraction or save throws out
                                                                                // of this block is not counted.
                                                                                savedcount = savedcount + 1;

                                                                                // Set on the worker thread. The list shows the new
                                                                                // value only when the row is refreshed inside the
                                                                                // Invoke below.
                                                                                currentProgress.saved_message_count = savedcount;
                                                                                if (btn_StartMigrate.InvokeRequired)
                                                                                {
                                                                                    btn_StartMigrate.Invoke(new MethodInvoker(delegate
                                                                    {
                                                                        progressBar1.Value = savedcount;
                                                                        if (_message.Subject != null)
                                                                        {
                                                                            label1.Text = "Saved message : " + savedcount.ToString() + "/" + loaded_message_count.ToString() + " : " + _message.Subject.ToString() + " messages";
                                                                        }
                                                                        if (currentProgress != null)
                                                                        {
                                                                            fastObjectListView2.RefreshObject(currentProgress);
                                                                        }
                                                                    }));

                                                                                }
                                                                                else
                                                                                {
                                                                                    if (_message.Subject != null)
                                                                                    {
                                                                                        label1.Text = "Saved message : " + savedcount.ToString() + "/" + loaded_message_count.ToString() + " : " + _message.Subject.ToString() + " messages";
                                                                                    }
                                                                                    if (currentProgress != null)
                                                                                    {
                                                                                        fastObjectListView2.RefreshObject(currentProgress);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                        catch { }
                                                                    }
                                                                }
                                                                #endregion MessageLoop
                                                            }

                                                            #endregion
                                                        }
                                                        catch
                                                        {
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            // Runs whether the folders finish, throw or stop, so
                                            // the storage is disposed before the next file is
                                            // opened.
                                            _pst?.Dispose();
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            if (btn_StartMigrate.InvokeRequired)
                            {
                                btn_StartMigrate.Invoke(new MethodInvoker(delegate
                                {
                                    // The status is set inside the UI callback, and the row is
                                    // then refreshed. A file that was skipped or failed still ends
                                    // as "Done" unless Stop was pressed.
                                    if (cancelRequested == true)
                                    {
                                        item.Status = "Stop";
                                    }
                                    else
                                    {
                                        item.Status = "Done";
                                    }
                                    fastObjectListView1.RefreshObject(item);
                                }));
                            }
                            else
                            {
                                if (cancelRequested == true)
                                {
                                    item.Status = "Stop";
                                }
                                else
                                {
                                    item.Status = "Done";
                                }
                                fastObjectListView1.RefreshObject(item);
                            }

                            #endregion

                            #endregion
                        }
                    }// Loop
                    #endregion


                    // Reached after the last file, including after Stop. It re-enables Start
                    // Migrate and resets the bar and the label.
                    if (btn_StartMigrate.InvokeRequired)
                    {
                        btn_StartMigrate.Invoke(new MethodInvoker(delegate
                            {

                                btn_StartMigrate.Enabled = true;
                                progressBar1.Value = 0;
                                label1.Text = "Database conversion finished successfully...";

                            }));
                    }
                    else
                    {
                        btn_StartMigrate.Enabled = true;
                        progressBar1.Value = 0;
                        label1.Text = "Database conversion finished successfully...";
                    }
                }

                catch
                {
                }
            }
            // Runs even when the file list is empty or the loop threw, so the next press of the
            // button closes the form again.
            if (btn_close.InvokeRequired)
            {
                btn_close.Invoke(new MethodInvoker(delegate
                {
                    btn_close.Text = "Close";
                }));
            }
            else
            {
                btn_close.Text = "Close";
            }
        }

        /// <summary>
        /// Does nothing when no IMAP folder is mapped. The case labels match msgClass exactly, and
        /// both branches call SaveMessage, so every message class is stored the same way. Failures
        /// are swallowed so that the caller's loop continues.
        /// </summary>
        private void SaveMessageInGmail(string msgClass, Aspose.Email.Mapi.MapiMessage msg)
        {
            try
            {
               { // Save processed in IMAP 
                    if (currentImapFolder != null)
                    {
                        try
                        {
                            switch (msgClass)
                            {
                                case "IPM.Contact":
                                case "IPM.Contact.IMAU.Request":
                                    SaveMessage(msg);
                                    break;
                                default: // Mailbox items or everything else will end up here.
                                    SaveMessage(msg);
                                    break;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            catch
            { }
        }

        private void SaveMessage(Aspose.Email.Mapi.MapiMessage msg)
        {
            try
            {
                // The .eml file is written under tempPath and handed to AppendMessage by path. It
                // is deleted once the append is over, and a failure is written out, so the loop
                // carries on with the next message.
                string templatemsgpath = tempPath + "\\" + GetFormNumber() + ".eml";
                // The message is saved with the default EML options, so the server receives it in
                // MIME (.eml) form.
                msg.Save(templatemsgpath, Aspose.Email.SaveOptions.DefaultEml);

                try
                {
                    imapclientservices.AppendMessage(currentImapFolder.Name, templatemsgpath);
                }
                finally
                {
                    File.Delete(templatemsgpath);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds a short random name for a temporary file. The 16 GUID bytes are read as four
        /// 32-bit words, XORed together and written as eight lowercase hex digits. For example, the
        /// words 0x00000001, 0x00000002, 0x00000004 and 0x00000008 give 0x0000000F, written
        /// "0000000f". The x8 format pads to eight digits, so every name has the same length.
        /// </summary>
        public string GetFormNumber()
        {
            byte[] guidArray = Guid.NewGuid().ToByteArray();

            uint number = BitConverter.ToUInt32(guidArray, 0)
                        ^ BitConverter.ToUInt32(guidArray, 4)
                        ^ BitConverter.ToUInt32(guidArray, 8)
                        ^ BitConverter.ToUInt32(guidArray, 12);

            return number.ToString("x8");
        }

        /// <summary>
        /// Returns the Checked state of the first node in tvNodeList whose FullPath equals Path,
        /// and false when no node does. FullPath depends on the tree's PathSeparator, so callers
        /// must pass a path built the same way, as StartMigration does with the folder's own
        /// TreeNode.
        /// </summary>
        private bool isCheckedToMove(string Path)
        {
            bool result = false;
            foreach (TreeNode tv in tvNodeList)
            {
                if (tv.FullPath == Path)
                {
                    if (tv.Checked)
                    {
                        result = true;
                        break;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Disposes the components container together with the form when called from Dispose rather
        /// than from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and wires the Load and Click handlers. The list
        /// columns bind by AspectName to properties named FilePath, Mailbox, Status, folder_path,
        /// loaded_message_count and saved_message_count. Renaming those properties therefore breaks
        /// the columns at run time, not at compile time. Both lists run in virtual mode and are
        /// filled only through AddObject and AddObjects.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MigrateToGmail));
            fastObjectListView1 = new BrightIdeasSoftware.FastObjectListView();
            olvColumn1 = new BrightIdeasSoftware.OLVColumn();
            olvColumn2 = new BrightIdeasSoftware.OLVColumn();
            olvColumn3 = new BrightIdeasSoftware.OLVColumn();
            fastObjectListView2 = new BrightIdeasSoftware.FastObjectListView();
            olvColumn4 = new BrightIdeasSoftware.OLVColumn();
            olvColumn5 = new BrightIdeasSoftware.OLVColumn();
            olvColumn6 = new BrightIdeasSoftware.OLVColumn();
            progressBar1 = new MetroFramework.Controls.MetroProgressBar();
            label1 = new System.Windows.Forms.Label();
            btn_close = new System.Windows.Forms.Button();
            btn_StartMigrate = new System.Windows.Forms.Button();
            panel1 = new System.Windows.Forms.Panel();
            label6 = new System.Windows.Forms.Label();
            panel3 = new System.Windows.Forms.Panel();
            pictureBox2 = new System.Windows.Forms.PictureBox();
            metroTabControl1 = new MetroFramework.Controls.MetroTabControl();
            metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
            ((System.ComponentModel.ISupportInitialize)(fastObjectListView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(fastObjectListView2)).BeginInit();
            panel1.SuspendLayout();
            panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).BeginInit();
            metroTabControl1.SuspendLayout();
            metroTabPage1.SuspendLayout();
            SuspendLayout();
            // 
            // fastObjectListView1
            // 
            fastObjectListView1.AllColumns.Add(olvColumn1);
            fastObjectListView1.AllColumns.Add(olvColumn2);
            fastObjectListView1.AllColumns.Add(olvColumn3);
            fastObjectListView1.AllowColumnReorder = true;
            fastObjectListView1.AllowDrop = true;
            fastObjectListView1.BorderStyle = BorderStyle.FixedSingle;
            fastObjectListView1.CellEditUseWholeCell = false;
            fastObjectListView1.Columns.AddRange(new ColumnHeader[] { olvColumn1, olvColumn2, olvColumn3 });
            fastObjectListView1.Cursor = Cursors.Default;
            fastObjectListView1.FullRowSelect = true;
            fastObjectListView1.GridLines = true;
            fastObjectListView1.HeaderUsesThemes = true;
            fastObjectListView1.HeaderWordWrap = true;
            fastObjectListView1.HideSelection = false;
            fastObjectListView1.HighlightBackgroundColor = Color.Empty;
            fastObjectListView1.HighlightForegroundColor = Color.Empty;
            fastObjectListView1.IncludeColumnHeadersInCopy = true;
            fastObjectListView1.Location = new Point(3, 5);
            fastObjectListView1.Name = "fastObjectListView1";
            fastObjectListView1.RowHeight = 20;
            fastObjectListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            fastObjectListView1.ShowGroups = false;
            fastObjectListView1.ShowImagesOnSubItems = true;
            fastObjectListView1.Size = new Size(599, 147);
            fastObjectListView1.TabIndex = 4;
            fastObjectListView1.UseCompatibleStateImageBehavior = false;
            fastObjectListView1.UseSubItemCheckBoxes = true;
            fastObjectListView1.View = View.Details;
            fastObjectListView1.VirtualMode = true;
            // 
            // olvColumn1
            // 
            olvColumn1.AspectName = "FilePath";
            olvColumn1.Text = "Source File";
            olvColumn1.Width = 215;
            // 
            // olvColumn2
            // 
            olvColumn2.AspectName = "Mailbox";
            olvColumn2.Text = "Mailbox";
            olvColumn2.Width = 189;
            // 
            // olvColumn3
            // 
            olvColumn3.AspectName = "Status";
            olvColumn3.Text = "Status";
            olvColumn3.Width = 64;
            // 
            // fastObjectListView2
            // 
            fastObjectListView2.AllColumns.Add(olvColumn4);
            fastObjectListView2.AllColumns.Add(olvColumn5);
            fastObjectListView2.AllColumns.Add(olvColumn6);
            fastObjectListView2.AllowColumnReorder = true;
            fastObjectListView2.AllowDrop = true;
            fastObjectListView2.BorderStyle = BorderStyle.FixedSingle;
            fastObjectListView2.CellEditUseWholeCell = false;
            fastObjectListView2.Columns.AddRange(new ColumnHeader[] { olvColumn4, olvColumn5, olvColumn6 });
            fastObjectListView2.Cursor = Cursors.Default;
            fastObjectListView2.FullRowSelect = true;
            fastObjectListView2.GridLines = true;
            fastObjectListView2.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            fastObjectListView2.HeaderUsesThemes = true;
            fastObjectListView2.HeaderWordWrap = true;
            fastObjectListView2.HideSelection = false;
            fastObjectListView2.HighlightBackgroundColor = Color.Empty;
            fastObjectListView2.HighlightForegroundColor = Color.Empty;
            fastObjectListView2.IncludeColumnHeadersInCopy = true;
            fastObjectListView2.Location = new Point(3, 184);
            fastObjectListView2.Name = "fastObjectListView2";
            fastObjectListView2.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            fastObjectListView2.ShowGroups = false;
            fastObjectListView2.ShowImagesOnSubItems = true;
            fastObjectListView2.Size = new Size(599, 160);
            fastObjectListView2.TabIndex = 7;
            fastObjectListView2.UseCompatibleStateImageBehavior = false;
            fastObjectListView2.UseExplorerTheme = true;
            fastObjectListView2.UseFiltering = true;
            fastObjectListView2.View = View.Details;
            fastObjectListView2.VirtualMode = true;
            // 
            // olvColumn4
            // 
            olvColumn4.AspectName = "folder_path";
            olvColumn4.FillsFreeSpace = true;
            olvColumn4.Text = "Folder Path";
            olvColumn4.Width = 181;
            // 
            // olvColumn5
            // 
            olvColumn5.AspectName = "loaded_message_count";
            olvColumn5.Text = "Loaded message";
            olvColumn5.Width = 120;
            // 
            // olvColumn6
            // 
            olvColumn6.AspectName = "saved_message_count";
            olvColumn6.Text = "Saved message";
            olvColumn6.Width = 120;
            // 
            // progressBar1
            // 
            progressBar1.Dock = DockStyle.Bottom;
            progressBar1.Location = new Point(0, 490);
            progressBar1.Margin = new Padding(2);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(642, 5);
            progressBar1.TabIndex = 65;
            // 
            // label1
            // 
            label1.BackColor = Color.White;
            label1.Dock = DockStyle.Bottom;
            label1.FlatStyle = FlatStyle.Flat;
            label1.Location = new Point(0, 495);
            label1.Margin = new Padding(2, 0, 2, 0);
            label1.Name = "label1";
            label1.Size = new Size(642, 38);
            label1.TabIndex = 66;
            label1.Text = "Ready..., Please select Source path, Check the following 'Mailbox to which to migrate' with Source file path folder to migrate and Click Start Migrate button to begin Migration";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btn_close
            // 
            btn_close.BackColor = Color.Gray;
            btn_close.FlatStyle = FlatStyle.Flat;
            btn_close.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btn_close.ForeColor = Color.White;
            btn_close.Location = new Point(307, 6);
            btn_close.Name = "btn_close";
            btn_close.Size = new Size(96, 32);
            btn_close.TabIndex = 68;
            btn_close.Text = "Close";
            btn_close.UseVisualStyleBackColor = false;
            btn_close.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // btn_StartMigrate
            // 
            btn_StartMigrate.BackColor = Color.FromArgb(0, 140, 186);
            btn_StartMigrate.FlatStyle = FlatStyle.Flat;
            btn_StartMigrate.Font = new Font("Microsoft Sans Serif", 10.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btn_StartMigrate.ForeColor = Color.White;
            btn_StartMigrate.Location = new Point(174, 7);
            btn_StartMigrate.Name = "btn_StartMigrate";
            btn_StartMigrate.Size = new Size(127, 32);
            btn_StartMigrate.TabIndex = 67;
            btn_StartMigrate.Text = "Start Migrate";
            btn_StartMigrate.UseVisualStyleBackColor = false;
            btn_StartMigrate.Click += new EventHandler(this.btn_StartMigrate_Click);
            // 
            // panel1
            // 
            panel1.BackColor = Color.White;
            panel1.Controls.Add(metroTabControl1);
            panel1.Location = new Point(3, 69);
            panel1.Name = "panel1";
            panel1.Size = new Size(629, 411);
            panel1.TabIndex = 71;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(7, 162);
            label6.Name = "label6";
            label6.Size = new Size(110, 13);
            label6.TabIndex = 9;
            label6.Text = "Migration Logs From Welleren Application";
            // 
            // panel3
            // 
            panel3.BackColor = Color.FromArgb(131, 200, 252);
            panel3.Controls.Add(btn_StartMigrate);
            panel3.Controls.Add(btn_close);
            panel3.Dock = DockStyle.Bottom;
            panel3.Location = new Point(0, 533);
            panel3.Name = "panel3";
            panel3.Size = new Size(642, 46);
            panel3.TabIndex = 2;
            // 
            // pictureBox2
            // 
            pictureBox2.BackColor = SystemColors.GradientInactiveCaption;
            pictureBox2.Dock = DockStyle.Top;
            pictureBox2.Image = (Image)resources.GetObject("pictureBox2.Image");
            pictureBox2.Location = new Point(0, 0);
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Size(642, 63);
            pictureBox2.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox2.TabIndex = 79;
            pictureBox2.TabStop = false;
            // 
            // metroTabControl1
            // 
            metroTabControl1.Controls.Add(metroTabPage1);
            metroTabControl1.Location = new Point(9, 12);
            metroTabControl1.Name = "metroTabControl1";
            metroTabControl1.SelectedIndex = 0;
            metroTabControl1.Size = new Size(613, 386);
            metroTabControl1.TabIndex = 80;
            // 
            // metroTabPage1
            // 
            this.metroTabPage1.Controls.Add(this.label6);
            this.metroTabPage1.Controls.Add(this.fastObjectListView2);
            this.metroTabPage1.Controls.Add(this.fastObjectListView1);
            this.metroTabPage1.HorizontalScrollbarBarColor = true;
            this.metroTabPage1.Location = new System.Drawing.Point(4, 35);
            this.metroTabPage1.Name = "metroTabPage1";
            this.metroTabPage1.Size = new System.Drawing.Size(605, 347);
            this.metroTabPage1.TabIndex = 0;
            this.metroTabPage1.Text = "Files";
            this.metroTabPage1.VerticalScrollbarBarColor = true;
            // 
            // MigrateToGmail
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(184, 224, 255);
            ClientSize = new Size(642, 579);
            Controls.Add(progressBar1);
            Controls.Add(pictureBox2);
            Controls.Add(panel1);
            Controls.Add(label1);
            Controls.Add(panel3);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "MigrateToGmail";
            Text = "DORLEBEX Migrator for Gmail";
            Load += new EventHandler(this.MigrateToGmail_Load);
            ((System.ComponentModel.ISupportInitialize)(fastObjectListView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(fastObjectListView2)).EndInit();
            panel1.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pictureBox2)).EndInit();
            metroTabControl1.ResumeLayout(false);
            metroTabPage1.ResumeLayout(false);
            metroTabPage1.PerformLayout();
            ResumeLayout(false);
        }
        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect,
         int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
    }
}
