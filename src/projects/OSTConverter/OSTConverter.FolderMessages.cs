/*
 * Loads the messages of a chosen mailbox folder into the message list and handles the form's
 * tree-view events. ExtractOST opens the storage file at currentSourcePath, finds the folder by
 * its entry id, and turns each message into a clsMessageHeader row. The rows go to messageListView
 * and tempMessageHeaderList, and the messages go to mapiMessages; both lists are then stored on
 * the folder object. Progress and list updates go through Invoke when called off the UI thread.
 * The select and click handlers pass the selected node to GetOSTMessages, and the check handlers
 * copy a node's checked state to all of its descendants.
 */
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
        /// Loads every message of currentFolder from the file at currentSourcePath. Each message is kept,
        /// and a header row is added to the list view and to tempMessageHeaderList. Errors on a
        /// single message are swallowed, and any other error is shown in a message box.
        /// </summary>
        void ExtractOST(clsFolderList currentFolder)
        {
            try
            {
                // When an abort is already pending, nothing is loaded and the folder's lists are
                // left untouched.
                if (!progressCallback.IsAborting)
                {
                    loadedFlag = false;

                    // The storage is opened afresh on each call and assigned to the
                    // personalStorage field. It is disposed when this block ends, so it is only
                    // usable for extraction inside the block.
                    using (personalStorage = PersonalStorage.FromFile(currentSourcePath))
                    {
                        // The folder is looked up again by entry id in the newly opened storage.
                        // If it is not found, no rows are added, but the lists are still assigned
                        // to the folder.
                        FolderInfo incomingFolder = personalStorage.GetFolderById(currentFolder.folderInfo.EntryId);
                        if (incomingFolder != null)
                        {
                            var headers = incomingFolder.EnumerateMessages();
                            // Invoke runs the delegate on the control's UI thread and waits for
                            // it, so the progress range is set before any step is reported.
                            if (folderTreeView.InvokeRequired)
                            {
                                folderTreeView.Invoke(new MethodInvoker(delegate
                                {
                                    // The range is one more than the message count. For 10
                                    // messages it is 0 to 11, while the steps reported below go
                                    // from 0 to 9.
                                    progressCallback.Begin(0, incomingFolder.ContentCount + 1);
                                }
                                    ));
                            }
                            else
                                progressCallback.Begin(0, incomingFolder.ContentCount + 1);

                            // An empty folder skips the loop, so the folder gets whatever the
                            // lists already held.
                            if (incomingFolder.ContentCount > 0)
                            {

                                int i = 0;
                                int TotalMessage = incomingFolder.ContentCount;

                                foreach (MessageInfo headerInformation in headers)
                                {
                                    // After an abort, each remaining message is skipped without
                                    // extraction, but the loop still runs to the end of the
                                    // enumeration.
                                    if (!progressCallback.IsAborting)
                                    {
                                        // Any exception while extracting or building one message
                                        // is swallowed, so one bad message does not stop the rest.
                                        // That message gets no row, and i is not advanced.
                                        try
                                        {

                                            MapiMessage msg = personalStorage.ExtractMessage(headerInformation);
                                            // mapiMessages is appended to here and is not cleared
                                            // in this method.
                                            mapiMessages.Add(msg);
                                            clsMessageHeader cmh = new clsMessageHeader();
                                            if (msg.Attachments.Count > 0)
                                            {
                                                cmh.szATTSTAT = "Icon_Attached";
                                            }
                                            else
                                            {
                                                cmh.szATTSTAT = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(53982);
                                            }
                                            // The row number i counts only messages that were
                                            // extracted. If the third message fails, the fourth
                                            // gets number 2, so the numbers run on with no gap.
                                            cmh.szNo = i;
                                            cmh.szDate = msg.DeliveryTime.ToString();
                                            cmh.szFrom = msg.SenderName;
                                            cmh.szTYPE = msg.MessageClass;
                                            // The address is added only when it is non-empty,
                                            // non-null and does not contain "anything_else" in any
                                            // letter case. A sender then shows as the name
                                            // followed by the address in angle brackets.
                                            if (msg.SenderEmailAddress != "" && msg.SenderEmailAddress != null && !msg.SenderEmailAddress.ToLower().Contains("anything_else"))
                                            {
                                                cmh.szFrom += " <" + msg.SenderEmailAddress + ">";
                                            }
                                            cmh.szSubject = msg.Subject;
                                            // Rows are added on the UI thread because the list
                                            // view is a WinForms control, and this method may run
                                            // on a worker thread.
                                            if (messageListView.InvokeRequired)
                                            {
                                                messageListView.Invoke(new MethodInvoker(delegate
                                                {
                                                    messageListView.AddObject(cmh);
                                                }
                                                ));
                                            }
                                            else
                                                messageListView.AddObject(cmh);

                                            tempMessageHeaderList.Add(cmh);
                                            // Failures while reporting progress are swallowed on
                                            // their own, so i is still advanced for a message that
                                            // was extracted.
                                            try
                                            {
                                                if (folderTreeView.InvokeRequired)
                                                {
                                                    folderTreeView.Invoke(new MethodInvoker(delegate
                                                    {
                                                        progressCallback.StepTo(i);
                                                        // The text is built only when Subject is non-null,
                                                        // since calling ToString on a null subject would
                                                        // throw.
                                                        if (msg.Subject != null)
                                                            progressCallback.SetText("Data Extraction of Message " + i.ToString() + "/" + TotalMessage.ToString() + " for Subject " + msg.Subject.ToString() + " is Done !");
                                                    }
                                                        ));
                                                }
                                                else if (msg.Subject != null)
                                                {
                                                    progressCallback.StepTo(i);
                                                    progressCallback.SetText("Data Extraction of Message " + i.ToString() + "/" + TotalMessage.ToString() + " for Subject " + msg.Subject.ToString() + " is Done !");
                                                }
                                            }
                                            catch (Exception)
                                            { }
                                            // i is advanced only after a message has been
                                            // extracted and its row added.
                                            i++;
                                        }
                                        catch { }
                                    }

                                }
                            }
                        }

                        // Both lists are handed to the folder after the loop, whether or not any
                        // message was loaded.
                        currentFolder.MessageList = mapiMessages;
                        currentFolder.MessageHeaderList = tempMessageHeaderList;
                    }
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
        }

        private void calendarTreeView_Click(object sender, EventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = calendarTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void folderTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = folderTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void btProcess_Click(object sender, EventArgs e)
        {

        }

        private void calendarTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = calendarTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        /// <summary>
        /// Sets the checked state of every descendant of tnode, depth first. A leaf returns false,
        /// and no branch ever returns true, so the result is always false and every subtree is
        /// visited.
        /// </summary>
        private bool RecursiveChecking(TreeNode tnode,bool isCheck)
        {
            if (tnode.Nodes.Count == 0)
            {
                return false;
            }

            foreach (TreeNode node in tnode.Nodes)
            {
               
                // In WinForms, setting Checked raises AfterCheck for that child as well.
                node.Checked = isCheck;
                if (RecursiveChecking(node,isCheck))
                {
                    return true;
                }
            }
            return false;
        }

        private void folderTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {

            // BeginUpdate and EndUpdate stop the tree from redrawing while each descendant is
            // checked or unchecked. Without them the tree would repaint once per node.
            folderTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            folderTreeView.EndUpdate();
        }

        private void notesTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            notesTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            notesTreeView.EndUpdate();
        }

        private void mailTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            mailTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            mailTreeView.EndUpdate();
        }

        private void journalTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            journalTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            journalTreeView.EndUpdate();
        }

        private void tasksTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            calendarTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            calendarTreeView.EndUpdate();
        }

        private void calendarTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            calendarTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            calendarTreeView.EndUpdate();
        }

        private void contactsTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            contactsTreeView.BeginUpdate();
            if (e.Node.Checked)
                RecursiveChecking(e.Node, true);
            else
                RecursiveChecking(e.Node, false);
            contactsTreeView.EndUpdate();
        }

        /// <summary>
        /// Like the other AfterSelect and Click handlers, this passes the current SelectedNode to
        /// GetOSTMessages. Any exception is shown in a message box rather than raised.
        /// </summary>
        private void mailTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = mailTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void tasksTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = tasksTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void contactsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = contactsTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void notesTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = notesTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void notesTreeView_Click(object sender, EventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = notesTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void journalTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = journalTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }

        private void journalTreeView_Click(object sender, EventArgs e)
        {
            try
            {
                loadedFlag = false;
                TreeNode selectedTreeNode = journalTreeView.SelectedNode;
                GetOSTMessages(selectedTreeNode);
            }
            catch (Exception ex) { MessageBox.Show(ex.Message.ToString()); }
        }


        private void objOSTFolderList_SelectionChanged(object sender, EventArgs e)
        {
            FillDataGrid(messageListView);

            toExtractedOST();
        }
      

        /// <summary>
        /// Writes all of data to filePath. FileMode.Create replaces any file already there. It
        /// returns true on success; on any exception, including a null array, it writes the error
        /// to the console and returns false.
        /// </summary>
        private bool SaveArrayAsFile(string filePath, byte[] data)
        {
            try
            {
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

        /// <summary>
        /// With no selection the handler returns early, so clearing the selection does nothing.
        /// </summary>
        private void messageListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            object objItem1 = messageListView.SelectedObject;

            if (objItem1 == null)
            {
                return;
            }

            // The cast relies on the list view holding only clsMessageHeader rows, as added by
            // ExtractOST. Any other object would throw here, and this handler does not catch it.
            clsMessageHeader objItem = (clsMessageHeader)objItem1;
            ProcessMessage(objItem);
        }

        private void txInbox_TextChanged(object sender, EventArgs e)
        {
            
        }        

        /// <summary>
        /// Converts RTF to plain text by loading it into a temporary RichTextBox and reading back
        /// its Text.
        /// </summary>
        private string GetTextFromRTF(string rtfFormatString)
        {
            string ConvertedText = "";
            try
            {
                using (RichTextBox rtBox = new RichTextBox())
                {
                    // Setting Rtf throws on input that is not valid RTF. The exception is
                    // swallowed, and the method then returns an empty string.
                    rtBox.Rtf = rtfFormatString;

                    ConvertedText = rtBox.Text;
                }
            }
            catch { }
            return ConvertedText;
        }        
    }
}
