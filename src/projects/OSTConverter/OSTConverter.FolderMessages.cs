#region Using Directives

using MetroFramework;
using BrightIdeasSoftware;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

#endregion

namespace QuameDor.projects.OSTConverter
{
    public partial class OSTConverter : Form, SubformCallback
    {
        /// <summary>
        /// Loads every message of currentFolder from the file at f4ovweHndY. Each message is kept,
        /// and a header row is added to the list view and to tempMessageHeaderList. Errors on a
        /// single message are swallowed, and any other error is shown in a message box.
        /// </summary>
        void ExtractOST(clsFolderList currentFolder)
        {
            try
            {
                if (!f9fv31IDQU.IsAborting)
                {
                    OmvvUjdjRT = false;

                    // The storage is disposed when this block ends, so every message is extracted
                    // and added inside it.
                    using (TpsvxFwa1y = PersonalStorage.FromFile(f4ovweHndY))
                    {
                        FolderInfo incomingFolder = TpsvxFwa1y.GetFolderById(currentFolder.folderInfo.EntryId);
                        if (incomingFolder != null)
                        {
                            var headers = incomingFolder.EnumerateMessages();
                            if (IX2AdjantD.InvokeRequired)
                            {
                                IX2AdjantD.Invoke(new MethodInvoker(delegate
                                {
                                    f9fv31IDQU.Begin(0, incomingFolder.ContentCount + 1);
                                }
                                    ));
                            }
                            else
                                f9fv31IDQU.Begin(0, incomingFolder.ContentCount + 1);

                            if (incomingFolder.ContentCount > 0)
                            {

                                int i = 0;
                                int TotalMessage = incomingFolder.ContentCount;

                                foreach (MessageInfo headerInformation in headers)
                                {
                                    // The abort flag is checked for each message, so an abort
                                    // stops processing the rest of the folder while the loop still
                                    // runs to its end.
                                    if (!f9fv31IDQU.IsAborting)
                                    {
                                        try
                                        {

                                            MapiMessage msg = TpsvxFwa1y.ExtractMessage(headerInformation);
                                            OpAvrnhK2W.Add(msg);
                                            clsMessageHeader cmh = new clsMessageHeader();
                                            // The value names the icon shown for the attachment
                                            // state.
                                            if (msg.Attachments.Count > 0)
                                            {
                                                cmh.szATTSTAT = "Icon_Attached";
                                            }
                                            else
                                            {
                                                cmh.szATTSTAT = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53982);
                                            }
                                            // Zero-based position among the messages that were
                                            // listed successfully, not the message's index in the
                                            // folder.
                                            cmh.szNo = i;
                                            cmh.szDate = msg.DeliveryTime.ToString();
                                            cmh.szFrom = msg.SenderName;
                                            cmh.szTYPE = msg.MessageClass;
                                            // The address is appended only when it is non-empty
                                            // and, ignoring case, does not contain
                                            // "anything_else". Otherwise only the display name is
                                            // shown.
                                            if (msg.SenderEmailAddress != "" && msg.SenderEmailAddress != null && !msg.SenderEmailAddress.ToLower().Contains("anything_else"))
                                            {
                                                cmh.szFrom += " <" + msg.SenderEmailAddress + ">";
                                            }
                                            cmh.szSubject = msg.Subject;
                                            // The list control may only be touched on its own
                                            // thread, so the add is marshalled when this runs on a
                                            // worker.
                                            if (cnQvsVfgFH.InvokeRequired)
                                            {
                                                cnQvsVfgFH.Invoke(new MethodInvoker(delegate
                                                {
                                                    cnQvsVfgFH.AddObject(cmh);
                                                }
                                                ));
                                            }
                                            else
                                                cnQvsVfgFH.AddObject(cmh);

                                            tempMessageHeaderList.Add(cmh);
                                            try
                                            {
                                                if (IX2AdjantD.InvokeRequired)
                                                {
                                                    IX2AdjantD.Invoke(new MethodInvoker(delegate
                                                    {
                                                        f9fv31IDQU.StepTo(i);
                                                        if (msg.Subject != null)
                                                            f9fv31IDQU.SetText("Data Extraction of Message " + i.ToString() + "/" + TotalMessage.ToString() + " for Subject " + msg.Subject.ToString() + " is Done !");
                                                    }
                                                        ));
                                                }
                                                else if (msg.Subject != null)
                                                {
                                                    f9fv31IDQU.StepTo(i);
                                                    f9fv31IDQU.SetText("Data Extraction of Message " + i.ToString() + "/" + TotalMessage.ToString() + " for Subject " + msg.Subject.ToString() + " is Done !");
                                                }
                                            }
                                            catch (Exception)
                                            { }
                                            // The counter advances only after a message has been
                                            // listed, so one that throws during extraction is
                                            // skipped without taking a number. Numbers stay
                                            // gap-free and zero-based.
                                            i++;
                                        }
                                        catch { }
                                    }

                                }
                            }
                        }

                        // Runs even when the folder id is not found, so the folder still receives
                        // both lists in that case.
                        currentFolder.MessageList = OpAvrnhK2W;
                        currentFolder.MessageHeaderList = tempMessageHeaderList;
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void tvPDFConvertibleSO_Click(object sender, EventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = uKjA2gHbUt.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvOSTFolderList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = IX2AdjantD.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void btProcess_Click(object sender, EventArgs e)
        {

        }

        private void tvPDFConvertibleSO_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = uKjA2gHbUt.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        /// <summary>
        /// Copies isCheck onto every descendant, depth first. A leaf returns false and no call ever
        /// returns true, so the result is always false and every child subtree is visited.
        /// </summary>
        private bool RecursiveChecking(TreeNode tnode,bool isCheck)
        {
            if (tnode.Nodes.Count == 0)
            {
                return false;
            }

            foreach (TreeNode node in tnode.Nodes)
            {
               
                node.Checked = isCheck;
                if (RecursiveChecking(node,isCheck))
                {
                    return true;
                }
            }
            return false;
        }

        private void tcOSTFolders_NodeMouseClick(object sender, TreeViewEventArgs e)
        {

            // Redraw is suspended while the whole subtree is updated, then resumed once.
            IX2AdjantD.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            IX2AdjantD.EndUpdate();
        }

        private void tcOSTMessages_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            NSsA8eukIO.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            NSsA8eukIO.EndUpdate();
        }

        private void tcOutlookFolders_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            tcNAax4K9A.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            tcNAax4K9A.EndUpdate();
        }

        private void tcOutlookMessages_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            DA3AJcrOaa.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            DA3AJcrOaa.EndUpdate();
        }

        private void tcPDFConvertibleSOFolders_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            uKjA2gHbUt.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            uKjA2gHbUt.EndUpdate();
        }

        private void tvPDFConvertibleSO_AfterCheck(object sender, TreeViewEventArgs e)
        {
            uKjA2gHbUt.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            uKjA2gHbUt.EndUpdate();
        }

        private void tcPDFConvertibleMessages_NodeMouseClick(object sender, TreeViewEventArgs e)
        {
            iD9Atvh4mg.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            iD9Atvh4mg.EndUpdate();
        }

        private void tvOutlookFolders_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = tcNAax4K9A.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvPDFConvertibleFolderList_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = kHIA6QPfqm.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvPDFConvertibleMessages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = iD9Atvh4mg.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvOSTMessages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = NSsA8eukIO.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvOSTMessages_Click(object sender, EventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = NSsA8eukIO.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvOutlookMessages_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = DA3AJcrOaa.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tvOutlookMessages_Click(object sender, EventArgs e)
        {
            try
            {
                OmvvUjdjRT = false;
                TreeNode selectedTreeNode = DA3AJcrOaa.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }


        private void objOSTFolderList_SelectionChanged(object sender, EventArgs e)
        {
            // Refills the message grid before toExtractedOST runs for the new selection.
            FillDataGrid(cnQvsVfgFH);

            toExtractedOST();
        }
      

        /// <summary>
        /// Returns false and writes the error to the console instead of throwing.
        /// </summary>
        private bool SaveArrayAsFile(string filePath, byte[] data)
        {
            try
            {
                // FileMode.Create replaces any existing file at filePath.
                using (FileStream objfilestream = new FileStream(filePath,
                                       FileMode.Create, FileAccess.Write))
                {
                    objfilestream.Write(data, 0, data.Length);
                }
                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Save Failed.. {0}", ex.ToString());
            }
            return false;
        }

        private void objOSTMsgList_SelectedIndexChanged(object sender, EventArgs e)
        {
            object objItem1 = cnQvsVfgFH.SelectedObject;

            if (objItem1 == null)
            {
                return;
            }

            // The list is filled only with clsMessageHeader objects, so the cast relies on that.
            clsMessageHeader objItem = (clsMessageHeader)objItem1;
            GetMsgDetails(objItem);
        }

        private void txInbox_TextChanged(object sender, EventArgs e)
        {
            
        }        

        /// <summary>
        /// Any RTF the control rejects, null included, yields an empty string rather than an
        /// exception.
        /// </summary>
        private string GetTextFromRTF(string rtfFormatString)
        {
            string ConvertedText = "";
            try
            {
                using (RichTextBox rtBox = new RichTextBox())
                {
                    rtBox.Rtf = rtfFormatString;

                    ConvertedText = rtBox.Text;
                }
            }
            catch { }
            return ConvertedText;
        }        
    }
}
