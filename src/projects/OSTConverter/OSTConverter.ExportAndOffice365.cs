/*
 * Opens the export dialog and the Office 365 migration dialog from the main form. Each dialog gets
 * the loaded source files, the temp path, pd and the tree view and folder list of the active
 * navigation band. bandChanged stores the active band as a category string, and both click
 * handlers read it later, so the selected band decides which tree is passed on. The Office 365
 * path first shows a login dialog when no EWS service is held. It then opens the migration dialog
 * only if a service is present and isConnected is true once that login closes. Both dialogs are
 * modal.
 */
using MetroFramework.Forms;
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Timers;
using Guifreaks.NavigationBar;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Exchange;
using Microsoft.Exchange.WebServices.Data;
using System.Security.Cryptography.X509Certificates;

namespace QuameDor.projects.OSTConverter
{
    public partial class OSTConverter: Form, SubformCallback
    {
        private void ExportButton_Click(object e, EventArgs o)
        {
            // Neither export nor migration opens unless folderTreeView has nodes, even when another
            // band is active and its tree is the one passed on.
            if (folderTreeView.Nodes.Count == 0) return;
            
            // An empty source list makes the click do nothing at all, with no message shown.
            if (sourceFileListData.Count > 0)
            {
                // A new dialog is built on every click, and every property is assigned before the
                // blocking ShowDialog call below.
                ExportData export = new ExportData();
                export.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                export.tempPath = tempPath;
                // folderTreeView is only a starting value, because every branch below replaces
                // treeView.
                export.treeView = folderTreeView; export.pd = pd;
                export.SoftwareAs = softwareLikeAs;
                export.sourceFileListData = sourceFileListData;
                // activeBandCategory comes from bandChanged. Any value not matched below, including
                // "default", keeps the folderTreeView tree with folderList.
                if (activeBandCategory == "outlook")
                {
                    // Example: with the mail band selected, bandChanged stored "outlook", so
                    // mailTreeView and mailFolderList go to the dialog.
                    export.treeView = mailTreeView;
                    export.FolderList = mailFolderList;
                }
                else if (activeBandCategory == "gmail")
                {
                    export.treeView = contactsTreeView;
                    export.FolderList = contactsFolderList;
                }
                else if (activeBandCategory == "yahoo")
                {
                    export.treeView = calendarTreeView;
                    export.FolderList = calendarFolderList;
                }
                else if (activeBandCategory == "aol")
                {
                    export.treeView = notesTreeView;
                    export.FolderList = notesFolderList;
                }
                else if (activeBandCategory == "icloud")
                {
                    export.treeView = journalTreeView;
                    export.FolderList = journalFolderList;
                }
                else if(activeBandCategory == "amazon")
                {
                    export.treeView = tasksTreeView;
                    export.FolderList = tasksFolderList;
                }
                else
                {
                    export.treeView = folderTreeView;
                    export.FolderList = folderList;
                }
                // The handler is attached before ShowDialog, so ExportData_FormClosed runs when
                // the modal dialog closes.
                export.FormClosed += new FormClosedEventHandler(ExportData_FormClosed);
                export.ShowDialog();
            }
        }
        /// <summary>
        /// The strings set here must match the ones compared in ExportButton_Click and Office365Button_Click. A band
        /// not listed falls back to "default", which selects folderTreeView and folderList.
        /// </summary>
        private void bandChanged(object e, NaviBandEventArgs o)
        {
            // Bands are matched by reference against the form's own band objects, in this order.
            if (o.NewActiveBand == allFoldersBand)
            {
                activeBandCategory = "default";
            }
            else if (o.NewActiveBand == mailBand)
            {
                activeBandCategory = "outlook";
            }
            else if (o.NewActiveBand == contactsBand)
            {
                activeBandCategory = "gmail";
            }
            else if (o.NewActiveBand == calendarBand)
            {
                activeBandCategory = "yahoo";
            }
            else if (o.NewActiveBand == notesBand)
            {
                activeBandCategory = "aol";
            }
            else if(o.NewActiveBand == journalBand)
            {
                activeBandCategory = "icloud";
            }
            else if (o.NewActiveBand == tasksBand)
            {
                activeBandCategory = "amazon";
            }
            else
            {
                // Resetting here means a previously chosen band's category does not linger when an
                // unlisted band becomes active.
                activeBandCategory = "default";
            }
        }
        /// <summary>
        /// Unlike ExportButton_Click, this handler does not check whether sourceFileListData has
        /// entries before opening the migration dialog.
        /// </summary>
        private void Office365Button_Click(object e, EventArgs o)
        {
            if (folderTreeView.Nodes.Count == 0) return;

            if (exservices == null)
            {
                EWS_Office365Login ews_login = null;
                if (ews_login == null)
                {
                    // A fresh login dialog is shown each time this is reached while exservices is
                    // null, with isOffice365 set before it opens.
                    ews_login = new EWS_Office365Login();
                    ews_login.isOffice365 = true;
                    ews_login.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    // Office365Login_FormClosed runs when the login dialog closes. The check below
                    // runs after ShowDialog returns, so one click can go on to migration if the
                    // connection state is set by then.
                    ews_login.FormClosed += new FormClosedEventHandler(Office365Login_FormClosed);
                    ews_login.ShowDialog();
                }
            }
            // isConnected must also be true. It is passed on as connecting_thread.
            if (isConnected && exservices !=null)
            {
                MigrateToOffice365 office365_migration = null;
                if (office365_migration == null)
                {
                    // Like the export dialog, the migration dialog is created anew on each click
                    // and filled in before it is shown.
                    office365_migration = new MigrateToOffice365();
                    office365_migration.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    office365_migration.tempPath = tempPath;
                    office365_migration.sourceFileListData = sourceFileListData;
                    office365_migration.treeView = folderTreeView; office365_migration.pd = pd;
                    // Both the EWS service and exchange_client are handed over as the migration's
                    // destination, along with the mailbox list and user details.
                    office365_migration.destination_exchange_client_ews = exservices;
                    office365_migration.destination_exchange_client = exchange_client;
                    office365_migration.MailBoxList = MailBoxList;
                    office365_migration.usertype = usertype;
                    office365_migration.defaultusername = defaultusername;
                    office365_migration.connecting_thread = isConnected;
                    office365_migration.SoftwareAs = softwareLikeAs;
                    // Same band-to-tree mapping as in ExportButton_Click. Keep the two in step when adding
                    // a band.
                    if (activeBandCategory == "outlook")
                    {
                        office365_migration.treeView = mailTreeView;
                        office365_migration.FolderList = mailFolderList;
                    }
                    else if (activeBandCategory == "gmail")
                    {
                        office365_migration.treeView = contactsTreeView;
                        office365_migration.FolderList = contactsFolderList;
                    }
                    else if (activeBandCategory == "yahoo")
                    {
                        office365_migration.treeView = calendarTreeView;
                        office365_migration.FolderList = calendarFolderList;
                    }
                    else if (activeBandCategory == "aol")
                    {
                        office365_migration.treeView = notesTreeView;
                        office365_migration.FolderList = notesFolderList;
                    }
                    else if (activeBandCategory == "icloud")
                    {
                        office365_migration.treeView = journalTreeView;
                        office365_migration.FolderList = journalFolderList;
                    }
                    else if(activeBandCategory == "amazon")
                    {
                        office365_migration.treeView = tasksTreeView;
                        office365_migration.FolderList = tasksFolderList;
                    }
                    else
                    {
                        office365_migration.treeView = folderTreeView;
                        office365_migration.FolderList = folderList;
                    }
                    // MigrateClosed is attached before the blocking ShowDialog, so it runs when
                    // the migration dialog closes.
                    office365_migration.FormClosed += new FormClosedEventHandler(MigrateClosed);
                    office365_migration.ShowDialog();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, not from the finalizer path,
            // before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's Dispose is always called, whether or not components exists or
            // disposing is true.
            base.Dispose(disposing);
        }
    }
}
