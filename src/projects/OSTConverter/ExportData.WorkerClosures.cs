/*
 * Nested classes of ExportData hold the values an export pass needs and expose parameterless
 * methods that write progress into the form's controls. ExportState holds the form and sits at the
 * end of every reference chain: a message scope points to an index scope, then to a folder or
 * count scope, then to ExportState and finally the form. The numbered sets of folder, count, index
 * and message scopes differ mainly in which method appends objLogProgress to reportListView, and
 * in whether the list refresh depends on a non-null subject. A folder's StartFolder has to run
 * before its ShowMessage calls, because StartFolder sizes the progress bar that ShowMessage then
 * moves.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using System.Diagnostics;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
    public partial class ExportData : Form
    {
        /// <summary>
        /// Root of every scope chain. It holds the form that all methods here write to, plus the
        /// text captured when a run starts.
        /// </summary>
        private sealed class ExportState
        {
            /// <summary>
            /// The owning ExportData. Every method in this file reaches controls through it, so it
            /// must be assigned before any of them runs, or the first access throws
            /// NullReferenceException.
            /// </summary>
            public ExportData form;

            /// <summary>
            /// Assigned only by PrepareExport, from the text of splitSizeComboBox at that moment.
            /// Later edits to the combo box do not change it.
            /// </summary>
            public string outputPath;

            /// <summary>
            /// These four slots are of the WinForms MethodInvoker type, a parameterless void
            /// delegate. The instance methods in this file match that signature.
            /// </summary>
            public MethodInvoker firstInvoker;

            public MethodInvoker secondInvoker;

            public MethodInvoker thirdInvoker;

            public MethodInvoker fourthInvoker;

            /// <summary>
            /// Each constructor in this file makes the same single call to
            /// WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1 and sets no field. The public
            /// fields keep their defaults until they are assigned from outside.
            /// </summary>
            public ExportState()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// This selects the tab held in reportTabPage and disables browseButton; ShowSettingsTab
            /// reverses both.
            /// </summary>
            internal void ShowProgressTab()
            {
                form.tabControl.SelectedTab = form.reportTabPage;
                form.browseButton.Enabled = false;
            }

            /// <summary>
            /// Readies the form for a run. It puts the bar back to 0, disables exportButton and
            /// formatListView, and gives closeButton new text. FinishExport re-enables the same two
            /// controls and gives closeButton a different string.
            /// </summary>
            internal void PrepareExport()
            {
                form.progressBar.Value = 0;
                form.closeButton.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(3272);
                form.exportButton.Enabled = false;
                // Read once here, so the value stays fixed for the rest of the run even if the
                // combo box is edited.
                outputPath = form.splitSizeComboBox.Text;
                form.formatListView.Enabled = false;
            }

            /// <summary>
            /// ShowFirstStatus, ShowSecondStatus and ShowThirdStatus each only replace statusLabel
            /// text with a fixed string. They differ solely in the argument passed to CJdkwRS9Nb.
            /// </summary>
            internal void ShowFirstStatus()
            {
                form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48884);
            }

            internal void ShowSecondStatus()
            {
                form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(49038);
            }

            internal void ShowThirdStatus()
            {
                form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(49132);
            }

            /// <summary>
            /// Ends a run by undoing PrepareExport for the progress bar, exportButton and
            /// formatListView, then opens SavingPath and sets the closing status.
            /// </summary>
            internal void FinishExport()
            {
                form.progressBar.Value = 0;
                form.closeButton.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(11904);
                form.exportButton.Enabled = true;
                form.formatListView.Enabled = true;
                // Process.Start hands SavingPath to the shell. If that throws, the final status
                // text below is never set.
                Process.Start(form.SavingPath);
                form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(49250);
            }

            internal void ShowSettingsTab()
            {
                form.tabControl.SelectedTab = form.settingsTabPage;
                form.browseButton.Enabled = true;
            }

            /// <summary>
            /// Only calls Close on the owning form. No field or control here is reset first.
            /// </summary>
            internal void CloseForm()
            {
                form.Close();
            }
        }

        /// <summary>
        /// Scope for the first pass. It keeps one folder and its message count in the same object,
        /// so ShowFolder and StartFolder both read from it, and MessageScope reaches it through
        /// IndexScope.
        /// </summary>
        private sealed class FolderScope
        {
            public FolderInfo folder;

            /// <summary>
            /// Message total for folder. StartFolder sizes the bar from it, and
            /// MessageScope.ShowMessage prints it as the total.
            /// </summary>
            public int messageCount;

            public ExportState state;

            public FolderScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// Sets both labels but leaves the progress bar alone. Unlike StartFolder in this
            /// class, it also appends objLogProgress to reportListView.
            /// </summary>
            internal void ShowFolder()
            {
                state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                // The text is built as prefix, then folder.RetrieveFullPath(), then suffix. A null
                // folder throws here after mainMessageLabel has already changed and before any
                // list work.
                state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);

                // Nothing is added to the list while objLogProgress is null. Otherwise it is added,
                // redrawn, and the list scrolls to its last row. GetItemCount() - 1 is at least 0
                // here because AddObject has just added an item.
                if (state.form.objLogProgress != null)
                {
                    state.form.reportListView.AddObject(state.form.objLogProgress);
                    state.form.reportListView.RefreshObject(state.form.objLogProgress);
                    state.form.reportListView.EnsureVisible(state.form.reportListView.GetItemCount() - 1);
                }
            }

            /// <summary>
            /// Maximum is messageCount + 1, so index values from 0 to messageCount + 1 fit. For
            /// example, 10 messages give Maximum 11, and 0 messages give Maximum 1. This must run
            /// before the folder's ShowMessage calls, because ProgressBar throws
            /// ArgumentOutOfRangeException when Value is set above Maximum.
            /// </summary>
            internal void StartFolder()
            {
                state.form.progressBar.Maximum = messageCount + 1;
                state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
            }
        }

        /// <summary>
        /// Carries a message position and links back to FolderScope. ShowMessage reads index when
        /// it runs, not when the scope is built, so changing index on a shared instance first
        /// changes what is shown.
        /// </summary>
        private sealed class IndexScope
        {
            /// <summary>
            /// Copied straight into progressBar.Value, so it must stay between 0 and messageCount +
            /// 1.
            /// </summary>
            public int index;

            public FolderScope folderScope;

            public IndexScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }
        }

        private sealed class MessageScope
        {
            public MapiMessage message;

            public IndexScope indexScope;

            public MessageScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// Moves the bar to index. Only for a message with a subject does it then write a
            /// status built as prefix, index, separator, messageCount, separator, subject, suffix;
            /// with index 3 of 10, the numbers 3 and 10 appear in that order. A null subject keeps
            /// the previous status text and skips the list refresh.
            /// </summary>
            internal void ShowMessage()
            {
                // Set before the subject check, so the bar also advances for messages that have no
                // subject.
                indexScope.folderScope.state.form.progressBar.Value = indexScope.index;

                if (message.Subject != null)
                {
                    indexScope.folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48774) + indexScope.index.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(14880) + indexScope.folderScope.messageCount.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48808) + message.Subject.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);

                    // In this pass the refresh sits inside the subject check. The second, third
                    // and fourth passes refresh regardless of the subject.
                    if (indexScope.folderScope.state.form.objLogProgress != null)
                    {
                        indexScope.folderScope.state.form.reportListView.RefreshObject(indexScope.folderScope.state.form.objLogProgress);
                    }
                }
            }
        }

        /// <summary>
        /// As in the first pass, ShowFolder and StartFolder write the first text to mainMessageLabel, while the
        /// folder path goes to statusLabel.
        /// </summary>
        private sealed class SecondFolderScope
        {
            /// <summary>
            /// Folder of the current second-pass step. SecondCountScope reads it through
            /// folderScope to build the same path text.
            /// </summary>
            public FolderInfo folder;

            public ExportState state;

            public SecondFolderScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// Touches neither progressBar nor reportListView; only the two labels change.
            /// </summary>
            internal void ShowFolder()
            {
                state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
            }
        }

        /// <summary>
        /// This pairs a folder's message count with SecondFolderScope. StartFolder also adds
        /// objLogProgress to the list, which SecondFolderScope.ShowFolder does not.
        /// </summary>
        private sealed class SecondCountScope
        {
            /// <summary>
            /// Kept apart from the folder, so SecondMessageScope reads the total through
            /// SecondIndexScope.countScope rather than from SecondFolderScope.
            /// </summary>
            public int messageCount;

            public SecondFolderScope folderScope;

            public SecondCountScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void StartFolder()
            {
                // Same sizing rule as the first pass: 25 messages give Maximum 26.
                folderScope.state.form.progressBar.Maximum = messageCount + 1;
                folderScope.state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folderScope.folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);


                // The same null guard applies: the add and the scroll run only when objLogProgress is
                // set, so the item count is at least 1 when EnsureVisible is called.
                if (folderScope.state.form.objLogProgress != null)
                {
                    folderScope.state.form.reportListView.AddObject(folderScope.state.form.objLogProgress);
                    folderScope.state.form.reportListView.RefreshObject(folderScope.state.form.objLogProgress);
                    folderScope.state.form.reportListView.EnsureVisible(folderScope.state.form.reportListView.GetItemCount() - 1);
                }
            }
        }

        /// <summary>
        /// Links a position to SecondCountScope. From there SecondMessageScope finds the total and,
        /// one step further, the form.
        /// </summary>
        private sealed class SecondIndexScope
        {
            public int index;

            public SecondCountScope countScope;

            public SecondIndexScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }
        }

        private sealed class SecondMessageScope
        {
            public MapiMessage message;

            public SecondIndexScope indexScope;

            public SecondMessageScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// Produces the same output as MessageScope.ShowMessage, but reaches the form in four
            /// hops: countScope, folderScope, state, form.
            /// </summary>
            internal void ShowMessage()
            {
                indexScope.countScope.folderScope.state.form.progressBar.Value = indexScope.index;

                if (message.Subject != null)
                {
                    indexScope.countScope.folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48774) + indexScope.index.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(14880) + indexScope.countScope.messageCount.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48808) + message.Subject.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
                }


                // Runs whether or not the subject was null, so the log row is redrawn for every
                // message while objLogProgress is set.
                if (indexScope.countScope.folderScope.state.form.objLogProgress != null)
                {
                    indexScope.countScope.folderScope.state.form.reportListView.RefreshObject(indexScope.countScope.folderScope.state.form.objLogProgress);
                }
            }
        }

        /// <summary>
        /// The third pass repeats the second-pass arrangement: labels only here, with the list
        /// append in ThirdCountScope.StartFolder.
        /// </summary>
        private sealed class ThirdFolderScope
        {
            public FolderInfo folder;

            public ExportState state;

            public ThirdFolderScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void ShowFolder()
            {
                state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
            }
        }

        private sealed class ThirdCountScope
        {
            public int messageCount;

            public ThirdFolderScope folderScope;

            public ThirdCountScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void StartFolder()
            {
                // With 0 messages, Maximum becomes 1, so only index 0 or 1 may be shown for this
                // folder.
                folderScope.state.form.progressBar.Maximum = messageCount + 1;
                folderScope.state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folderScope.folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);


                // Adds, redraws and scrolls to the last row only when objLogProgress is set.
                // Otherwise the list is left unchanged.
                if (folderScope.state.form.objLogProgress != null)
                {
                    folderScope.state.form.reportListView.AddObject(folderScope.state.form.objLogProgress);
                    folderScope.state.form.reportListView.RefreshObject(folderScope.state.form.objLogProgress);
                    folderScope.state.form.reportListView.EnsureVisible(folderScope.state.form.reportListView.GetItemCount() - 1);
                }
            }
        }

        private sealed class ThirdIndexScope
        {
            public int index;

            public ThirdCountScope countScope;

            public ThirdIndexScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }
        }

        /// <summary>
        /// Message step of the third pass. Its ShowMessage matches SecondMessageScope.ShowMessage
        /// statement for statement.
        /// </summary>
        private sealed class ThirdMessageScope
        {
            public MapiMessage message;

            public ThirdIndexScope indexScope;

            public ThirdMessageScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void ShowMessage()
            {
                indexScope.countScope.folderScope.state.form.progressBar.Value = indexScope.index;

                if (message.Subject != null)
                {
                    indexScope.countScope.folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48774) + indexScope.index.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(14880) + indexScope.countScope.messageCount.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48808) + message.Subject.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
                }


                // Outside the subject check, as in the second pass, so messages without a subject
                // still refresh the log row.
                if (indexScope.countScope.folderScope.state.form.objLogProgress != null)
                {
                    indexScope.countScope.folderScope.state.form.reportListView.RefreshObject(indexScope.countScope.folderScope.state.form.objLogProgress);
                }
            }
        }

        /// <summary>
        /// The fourth pass has the same shape as the second and third: this class sets labels, and
        /// FourthCountScope handles the bar and list.
        /// </summary>
        private sealed class FourthFolderScope
        {
            public FolderInfo folder;

            public ExportState state;

            public FourthFolderScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void ShowFolder()
            {
                state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
            }
        }

        private sealed class FourthCountScope
        {
            public int messageCount;

            public FourthFolderScope folderScope;

            public FourthCountScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void StartFolder()
            {
                // A folder of 1 message gives Maximum 2, which allows index values 0, 1 and 2.
                folderScope.state.form.progressBar.Maximum = messageCount + 1;
                folderScope.state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folderScope.folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);


                if (folderScope.state.form.objLogProgress != null)
                {
                    folderScope.state.form.reportListView.AddObject(folderScope.state.form.objLogProgress);
                    folderScope.state.form.reportListView.RefreshObject(folderScope.state.form.objLogProgress);
                    // GetItemCount() - 1 is the highest row index, so the list scrolls to its
                    // bottom row.
                    folderScope.state.form.reportListView.EnsureVisible(folderScope.state.form.reportListView.GetItemCount() - 1);
                }
            }
        }

        private sealed class FourthIndexScope
        {
            public int index;

            public FourthCountScope countScope;

            public FourthIndexScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }
        }

        private sealed class FourthMessageScope
        {
            public MapiMessage message;

            public FourthIndexScope indexScope;

            public FourthMessageScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// Same steps as the second and third passes: bar first, status only for a non-null
            /// subject, then an unconditional refresh.
            /// </summary>
            internal void ShowMessage()
            {
                indexScope.countScope.folderScope.state.form.progressBar.Value = indexScope.index;

                if (message.Subject != null)
                {
                    indexScope.countScope.folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48774) + indexScope.index.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(14880) + indexScope.countScope.messageCount.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48808) + message.Subject.ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
                }


                if (indexScope.countScope.folderScope.state.form.objLogProgress != null)
                {
                    indexScope.countScope.folderScope.state.form.reportListView.RefreshObject(indexScope.countScope.folderScope.state.form.objLogProgress);
                }
            }
        }

        /// <summary>
        /// In this pass it is ShowFolder, not StartFolder, that adds objLogProgress to the list.
        /// </summary>
        private sealed class FifthFolderScope
        {
            /// <summary>
            /// Folder of the fifth-pass step. Both ShowFolder and FifthCountScope.StartFolder build
            /// their path text from it.
            /// </summary>
            public FolderInfo folder;

            public ExportState state;

            public FifthFolderScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            /// <summary>
            /// Combines the label update with the list append. FifthCountScope.StartFolder writes
            /// the same label text again, so calling both sets each label twice to identical
            /// values.
            /// </summary>
            internal void ShowFolder()
            {
                state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);

                if (state.form.objLogProgress != null)
                {
                    state.form.reportListView.AddObject(state.form.objLogProgress);
                    state.form.reportListView.RefreshObject(state.form.objLogProgress);
                    state.form.reportListView.EnsureVisible(state.form.reportListView.GetItemCount() - 1);
                }
            }
        }

        private sealed class FifthCountScope
        {
            public int messageCount;

            public FifthFolderScope folderScope;

            public FifthCountScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }

            internal void StartFolder()
            {
                // Sizing as in the other passes: 4 messages give Maximum 5.
                folderScope.state.form.progressBar.Maximum = messageCount + 1;
                folderScope.state.form.mainMessageLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48686);
                folderScope.state.form.statusLabel.Text = yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48720) + folderScope.folder.RetrieveFullPath().ToString() + yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(48766);
            }
        }

        /// <summary>
        /// Position holder for the fifth pass. It links to FifthCountScope for the total and the
        /// form.
        /// </summary>
        private sealed class FifthIndexScope
        {
            public int index;

            public FifthCountScope countScope;

            public FifthIndexScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }
        }

        private sealed partial class FifthMessageScope
        {
            /// <summary>
            /// Message of the fifth pass. Like every field here, it stays null until it is assigned
            /// from outside.
            /// </summary>
            public MapiMessage message;

            public FifthIndexScope indexScope;

            public FifthMessageScope()
            {
                WksEhOqq5WM39NdJ8L.vsbFmcaNjKD64Jg81R.OwVN5sOzoXBQ1();
            }
        }
    }
}
