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
        private void appliclick(object e, EventArgs o)
        {
            // Neither export nor migration opens unless IX2AdjantD has nodes, even when another
            // band is active and its tree is the one passed on.
            if (IX2AdjantD.Nodes.Count == 0) return;
            
            // Export also needs at least one source entry. The migration path does not check this.
            if (sourceFileListData.Count > 0)
            {
                ExportData export = new ExportData();
                export.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                export.tempPath = tempPath;
                // IX2AdjantD is only a starting value, because every branch below replaces
                // treeView.
                export.treeView = IX2AdjantD; export.pd = pd;
                export.SoftwareAs = NtqvmoKm8h;
                export.sourceFileListData = sourceFileListData;
                // W8mvK1O1mQ comes from bandChanged. Any value not matched below, including
                // "default", keeps the IX2AdjantD tree with cCMvqmutxd.
                if (W8mvK1O1mQ == "outlook")
                {
                    export.treeView = tcNAax4K9A;
                    export.FolderList = lrjvudwGUc;
                }
                else if (W8mvK1O1mQ == "gmail")
                {
                    export.treeView = iD9Atvh4mg;
                    export.FolderList = tTrvtG5fRR;
                }
                else if (W8mvK1O1mQ == "yahoo")
                {
                    export.treeView = uKjA2gHbUt;
                    export.FolderList = yZVv1VCOO1;
                }
                else if (W8mvK1O1mQ == "aol")
                {
                    export.treeView = NSsA8eukIO;
                    export.FolderList = wsNv2ZYXqC;
                }
                else if (W8mvK1O1mQ == "icloud")
                {
                    export.treeView = DA3AJcrOaa;
                    export.FolderList = Pxev8jd3Oh;
                }
                else if(W8mvK1O1mQ == "amazon")
                {
                    export.treeView = kHIA6QPfqm;
                    export.FolderList = N5uvJuEf17;
                }
                else
                {
                    export.treeView = IX2AdjantD;
                    export.FolderList = cCMvqmutxd;
                }
                // The close handler is attached before ShowDialog, since ShowDialog blocks until
                // the dialog closes.
                export.FormClosed += new FormClosedEventHandler(ExportData);
                export.ShowDialog();
            }
        }
        /// <summary>
        /// The strings set here must match the ones compared in appliclick and UploadData. A band
        /// not listed falls back to "default", which selects IX2AdjantD and cCMvqmutxd.
        /// </summary>
        private void bandChanged(object e, NaviBandEventArgs o)
        {
            if (o.NewActiveBand == JtvAY10NrL)
            {
                W8mvK1O1mQ = "default";
            }
            else if (o.NewActiveBand == SZRATq33O1)
            {
                W8mvK1O1mQ = "outlook";
            }
            else if (o.NewActiveBand == ewCAusvv7B)
            {
                W8mvK1O1mQ = "gmail";
            }
            else if (o.NewActiveBand == c3wAiB2JVD)
            {
                W8mvK1O1mQ = "yahoo";
            }
            else if (o.NewActiveBand == kH4AqTHbCd)
            {
                W8mvK1O1mQ = "aol";
            }
            else if(o.NewActiveBand == DvgA1C4x9e)
            {
                W8mvK1O1mQ = "icloud";
            }
            else if (o.NewActiveBand == bR5A5H7bXC)
            {
                W8mvK1O1mQ = "amazon";
            }
            else
            {
                W8mvK1O1mQ = "default";
            }
        }
        private void UploadData(object e, EventArgs o)
        {
            if (IX2AdjantD.Nodes.Count == 0) return;

            // The login dialog is modal, so exservices is tested again below only after it closes.
            // Migration opens in the same click only if exservices is set by then.
            if (exservices == null)
            {
                EWS_Office365Login ews_login = null;
                if (ews_login == null)
                {
                    ews_login = new EWS_Office365Login();
                    ews_login.isOffice365 = true;
                    ews_login.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                    ews_login.FormClosed += new FormClosedEventHandler(ewsaccesstoken);
                    ews_login.ShowDialog();
                }
            }
            // apkv0XHOSr must also be true. It is passed on as connecting_thread.
            if (apkv0XHOSr && exservices !=null)
            {
                MigrateToOffice365 office365_migration = null;
                if (office365_migration == null)
                {
                    office365_migration = new MigrateToOffice365();
                    office365_migration.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                    office365_migration.tempPath = tempPath;
                    office365_migration.sourceFileListData = sourceFileListData;
                    office365_migration.treeView = IX2AdjantD; office365_migration.pd = pd;
                    office365_migration.destination_exchange_client_ews = exservices;
                    office365_migration.destination_exchange_client = exchange_client;
                    office365_migration.MailBoxList = MailBoxList;
                    office365_migration.usertype = usertype;
                    office365_migration.defaultusername = defaultusername;
                    office365_migration.connecting_thread = apkv0XHOSr;
                    office365_migration.SoftwareAs = NtqvmoKm8h;
                    // Same band-to-tree mapping as in appliclick. Keep the two in step when adding
                    // a band.
                    if (W8mvK1O1mQ == "outlook")
                    {
                        office365_migration.treeView = tcNAax4K9A;
                        office365_migration.FolderList = lrjvudwGUc;
                    }
                    else if (W8mvK1O1mQ == "gmail")
                    {
                        office365_migration.treeView = iD9Atvh4mg;
                        office365_migration.FolderList = tTrvtG5fRR;
                    }
                    else if (W8mvK1O1mQ == "yahoo")
                    {
                        office365_migration.treeView = uKjA2gHbUt;
                        office365_migration.FolderList = yZVv1VCOO1;
                    }
                    else if (W8mvK1O1mQ == "aol")
                    {
                        office365_migration.treeView = NSsA8eukIO;
                        office365_migration.FolderList = wsNv2ZYXqC;
                    }
                    else if (W8mvK1O1mQ == "icloud")
                    {
                        office365_migration.treeView = DA3AJcrOaa;
                        office365_migration.FolderList = Pxev8jd3Oh;
                    }
                    else if(W8mvK1O1mQ == "amazon")
                    {
                        office365_migration.treeView = kHIA6QPfqm;
                        office365_migration.FolderList = N5uvJuEf17;
                    }
                    else
                    {
                        office365_migration.treeView = IX2AdjantD;
                        office365_migration.FolderList = cCMvqmutxd;
                    }
                    office365_migration.FormClosed += new FormClosedEventHandler(MigrateClosed);
                    office365_migration.ShowDialog();
                }
            }
        }
        protected override void Dispose(bool disposing)
        {
            // fmavLSfT61 is released only on an explicit dispose, not from the finalizer path,
            // before the base form cleans up.
            if (disposing && (fmavLSfT61 != null))
            {
                fmavLSfT61.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
