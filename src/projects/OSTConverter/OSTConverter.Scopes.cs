/*
 * Holds helper objects for the OSTConverter form that carry state into callbacks. Login, migration
 * and browse dialogs copy their results back into the form when they close. Tree-building scopes
 * add file, folder and subfolder nodes to folderTreeView and post status text. Folder scopes reach
 * the form through a shared SourceFileScope or ParentNodeScope and overwrite its imageIndex for
 * each folder. Message scopes reach the form's messageListView and progressCallback through
 * MessageCounterScope and then FolderProgressScope.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using MetroFramework;
using Microsoft.Exchange.WebServices.Data;
using QuameDor.Classes;
using System;
using System.Management;
using System.Windows.Forms;
using System.Xml.Linq;

namespace QuameDor.projects.OSTConverter
{
    public partial class OSTConverter : Form, SubformCallback
    {
        /// <summary>
        /// Fills six trees, expands them and folderTreeView, then checks the top-level nodes of
        /// folderTreeView. An exception at any step ends the method silently, so the trees after it
        /// stay unfilled or unexpanded.
        /// </summary>
        private void FillCategoryTrees()
        {
            try
            {
                // Each call pairs a string from CJdkwRS9Nb with the category tree it fills.
                this.FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47970), this.contactsTreeView);
                this.FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47660), this.calendarTreeView);
                this.FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47838), this.notesTreeView);
                this.FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54098), this.journalTreeView);
                this.FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47760), this.tasksTreeView);
                this.FillCategoryTree(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54112), this.mailTreeView);
                this.contactsTreeView.ExpandAll();
                this.calendarTreeView.ExpandAll();
                this.notesTreeView.ExpandAll();
                this.journalTreeView.ExpandAll();
                this.tasksTreeView.ExpandAll();
                this.mailTreeView.ExpandAll();
                this.folderTreeView.ExpandAll();
                // Only the top-level nodes of folderTreeView are checked here; nodes below them
                // keep their own Checked state.
                foreach (TreeNode node in this.folderTreeView.Nodes)
                    node.Checked = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Disables the same two controls that EnableNavigation turns back on, so the two must be
        /// changed together.
        /// </summary>
        private void DisableNavigation()
        {
            this.naviBar.Enabled = false;
            this.folderTreeView.Enabled = false;
        }

        private void EnableNavigation()
        {
            this.naviBar.Enabled = true;
            this.folderTreeView.Enabled = true;
        }

        /// <summary>
        /// Links the form to an IMAP login dialog whose results are read once it closes.
        /// </summary>
        private sealed class ImapLoginScope
        {
            public OSTConverter owner;
            public IMAPLogin loginForm;

            internal void OnLoginClosed(object e, FormClosedEventArgs arg)
            {
                // A null loginForm copies nothing; because the reference is cleared below, a
                // second Closed event also copies nothing.
                if (this.loginForm != null)
                {
                    this.owner.imap_client = this.loginForm.imap_client;
                    this.owner.MailBoxList = this.loginForm.MailBoxList;
                    this.owner.usertype = this.loginForm.usertype;
                    this.owner.defaultusername = this.loginForm.email_address;
                    this.owner.isConnected = this.loginForm.connecting_thread;
                }
                this.loginForm = null;
            }
        }

        /// <summary>
        /// Only drops the dialog reference when the migration form closes; it copies nothing back.
        /// </summary>
        private sealed class GmailMigrationScope
        {
            public MigrateToGmail migrationForm;

            internal void OnMigrationClosed(object e, FormClosedEventArgs arg)
            {
                this.migrationForm = null;
            }
        }

        /// <summary>
        /// Shared by every FolderNodeScope of one source file; AddFileNode must run before any
        /// AddFolderNode, because they add their nodes under fileNode.
        /// </summary>
        private sealed class SourceFileScope
        {
            public OSTConverter owner;
            public sourceFileList sourceFile;
            public TreeNode fileNode;
            public int imageIndex;

            internal void AddFileNode()
            {
                this.owner.progressCallback.SetText(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(59540) + this.sourceFile.FilePath);
                // The file path serves as both key and text, so a second file with the same path
                // gets a second node with the same key.
                this.fileNode = this.owner.folderTreeView.Nodes.Add(this.sourceFile.FilePath, this.sourceFile.FilePath, this.imageIndex, this.imageIndex);
            }
        }

        private sealed class FolderNodeScope
        {
            public FolderInfo folder;
            public TreeNode folderNode;
            public int itemCount;
            public OSTConverter.SourceFileScope fileScope;

            /// <summary>
            /// Overwrites the shared fileScope.imageIndex, so it ends up holding the icon of the
            /// last folder added.
            /// </summary>
            internal void AddFolderNode()
            {
                this.fileScope.imageIndex = this.fileScope.owner.GetImageIndex(this.folder.DisplayName, this.folder.ContainerClass);
                this.folderNode = this.fileScope.fileNode.Nodes.Add(this.folder.DisplayName, this.folder.DisplayName, this.fileScope.imageIndex, this.fileScope.imageIndex);
                this.folderNode.Checked = true;
                // A zero count leaves the text as the bare folder name; for example, itemCount 12
                // on "Inbox" appends two strings with "12" between them.
                if (this.itemCount != 0)
                    this.folderNode.Text = this.folderNode.Text + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48484) + this.itemCount.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48490);
                this.fileScope.owner.progressCallback.SetText(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(59576) + this.folderNode.Text);
            }
        }

        private sealed class ParentNodeScope
        {
            public TreeNode parentNode;
            public OSTConverter owner;
            public int imageIndex;
        }

        /// <summary>
        /// Adds a child folder under parentScope.parentNode, sharing that scope's owner and
        /// imageIndex with its sibling folders.
        /// </summary>
        private sealed class SubFolderNodeScope
        {
            public FolderInfo folder;
            public TreeNode folderNode;
            public int itemCount;
            public OSTConverter.ParentNodeScope parentScope;

            internal void AddSubFolderNode()
            {
                try
                {
                    // With no parent node, nothing is added and no status is posted.
                    if (this.parentScope.parentNode == null)
                        return;
                    this.parentScope.imageIndex = this.parentScope.owner.GetImageIndex(this.folder.DisplayName, this.folder.ContainerClass);
                    this.folderNode = this.parentScope.parentNode.Nodes.Add(this.folder.DisplayName, this.folder.DisplayName, this.parentScope.imageIndex, this.parentScope.imageIndex);
                    if (this.folderNode != null && this.itemCount != 0)
                        this.folderNode.Text = this.folderNode.Text + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48484) + this.itemCount.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48490);
                    this.parentScope.owner.progressCallback.SetText(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(59576) + this.folderNode.Text);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Copies the browse dialog's chosen source into the form once the dialog closes.
        /// </summary>
        private sealed class BrowseDialogScope
        {
            public BrowseLoadDialog browseDialog;
            public OSTConverter owner;

            internal void OnBrowseClosed(object e, FormClosedEventArgs arg)
            {
                if (this.browseDialog == null)
                    return;
                this.owner.cancelFlag = this.browseDialog.CancelProcess;
                // On cancel, the method returns with cancelFlag true; currentSourcePath and
                // tempPath stay unchanged and the dialog reference is kept.
                if (this.browseDialog.CancelProcess)
                    return;
                this.owner.currentSourcePath = this.browseDialog.PSTFilePath;
                this.owner.tempPath = this.browseDialog.EDBTempPath;
                this.owner.cancelFlag = false;
                this.browseDialog = null;
            }
        }

        private sealed class FolderProgressScope
        {
            public OSTConverter owner;
            public FolderInfo folder;

            internal void BeginProgress()
            {
                // The range runs one past the item count; for example, ContentCount 40 gives 0 to
                // 41.
                this.owner.progressCallback.Begin(0, this.folder.ContentCount + 1);
            }
        }

        /// <summary>
        /// The current and total message numbers read by MessageScope.ReportProgress.
        /// </summary>
        private sealed class MessageCounterScope
        {
            public int current;
            public int total;
            public OSTConverter.FolderProgressScope folderScope;
        }

        private sealed class MessageScope
        {
            public clsMessageHeader header;
            public MapiMessage message;
            public OSTConverter.MessageCounterScope counterScope;

            internal void AddHeaderToList()
            {
                this.counterScope.folderScope.owner.messageListView.AddObject(this.header);
            }

            /// <summary>
            /// The bar always steps to current, but the status text is only set when the message
            /// has a subject; for example, current 3 and total 40 put "3" and "40" into the text
            /// before the subject.
            /// </summary>
            internal void ReportProgress()
            {
                this.counterScope.folderScope.owner.progressCallback.StepTo(this.counterScope.current);
                if (this.message.Subject == null)
                    return;
                this.counterScope.folderScope.owner.progressCallback.SetText(yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(60006) + this.counterScope.current.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(14880) + this.counterScope.total.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48808) + this.message.Subject.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766));
            }
        }

        /// <summary>
        /// OnClosed does nothing; Instance is one shared object, and CachedHandler is a static slot
        /// shared by every use.
        /// </summary>
        [Serializable]
        private sealed class EmptyClosedHandler
        {
            public static readonly OSTConverter.EmptyClosedHandler Instance = new OSTConverter.EmptyClosedHandler();
            public static FormClosedEventHandler CachedHandler;

            internal void OnClosed(object e, FormClosedEventArgs arg)
            {
            }
        }

        /// <summary>
        /// Same flow as ImapLoginScope, but it copies the Exchange service and username instead of
        /// the IMAP client and address.
        /// </summary>
        private sealed class Office365LoginScope
        {
            public OSTConverter owner;
            public EWS_Office365Login loginForm;

            internal void OnLoginClosed(object e, FormClosedEventArgs arg)
            {
                if (this.loginForm != null)
                {
                    this.owner.exservices = this.loginForm.exservices;
                    this.owner.MailBoxList = this.loginForm.MailBoxList;
                    this.owner.usertype = this.loginForm.usertype;
                    this.owner.defaultusername = this.loginForm.username;
                    this.owner.isConnected = this.loginForm.connecting_thread;
                }
                this.loginForm = null;
            }
        }

        /// <summary>
        /// Only drops the dialog reference when it closes.
        /// </summary>
        private sealed class Office365MigrationScope
        {
            public MigrateToOffice365 migrationForm;

            internal void OnMigrationClosed(object e, FormClosedEventArgs arg)
            {
                this.migrationForm = null;
            }
        }
    }
}
