/*
 * Runs the export job on a background worker thread. For each queued source store it opens the
 * file with PersonalStorage.FromFile and walks the folders whose tree nodes are checked. It then
 * writes their messages in the mode chosen by exportType: into a new PST with optional size
 * rollover, as per-message files (vCard, ICS, PDF, EML, EMLX, HTML, or a plain MapiMessage.Save),
 * as one mbox file per folder, or as an EML tree that an external executable packs. The fields
 * sourceStore, currentFolder, objLogProgress and mboxStorageWriter carry state between this loop
 * and the helper methods. The isCancel field is polled before each folder and each message, and
 * every control update is marshalled to the UI thread through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Aspose.Email.Live.Demos.UI.Models;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData : Form
	{
		/// <summary>
		/// BackgroundWorker DoWork handler, so the body runs off the UI thread. Cancellation comes
		/// from the isCancel field, not from the worker's CancellationPending. The method never
		/// sets e.Result or e.Cancel, so the worker always reports a normal finish. Almost every
		/// step sits inside an empty catch, so a failed folder or message shows up only as a lower
		/// saved count in the report list, never as an error.
		/// </summary>
		private void bgWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			// This InvokeRequired test on progressBar (later also on mainMessageLabel) decides how
			// every other control is touched. That relies on those controls sharing the progress
			// bar's UI thread, which holds as long as they all belong to this form.
			if (this.progressBar.InvokeRequired)
			{
				// Invoke is synchronous: the worker waits here until the UI thread has switched to
				// the report tab and disabled browsing, so no export work starts before the form
				// reflects it.
				this.progressBar.Invoke(new MethodInvoker(delegate
				{
					this.tabControl.SelectedTab = this.reportTabPage;
					this.browseButton.Enabled = false;
				}));
			}
			else
			{
				this.tabControl.SelectedTab = this.reportTabPage;
				this.browseButton.Enabled = false;
			}
			// This initial value never reaches the size comparisons. Those comparisons and the
			// assignment from splitSizeComboBox.Text both run only when FolderList is non-null,
			// and the assignment comes first.
			string exportoption = Strings.Table.Get(48502);
			// With an empty list nothing is exported and the completion block that re-enables the
			// export controls and opens SavingPath is skipped. Only the tab switch at the end
			// runs.
			if (this.sourceFileListData.Count > 0)
			{
				// Source stores are processed one after another in list order. Each pass resets
				// the per-file fields below, so state from the previous store is replaced, not
				// merged.
				foreach (sourceFileList sourceFileList in this.sourceFileListData)
				{
					// A fresh list per source file; it is not read anywhere in this method.
					this.LogProgressList = new List<savingLogProgress>();
					// SourceOSTPath is what PersonalStorage.FromFile opens below. FolderList holds
					// the folder entries collected for this file, each paired with a tree node
					// whose check state selects it.
					this.SourceOSTPath = sourceFileList.FilePath;
					this.FolderList = sourceFileList.FolderList;
					// Example: a source path of C:\mail\archive.ost gives DestinationStoreName
					// "archive". This name becomes the mailbox_name in each report row, the top
					// folder of the file outputs, and the base name of created PST and packed
					// files.
					this.DestinationStoreName = Path.GetFileNameWithoutExtension(this.SourceOSTPath);
					// Any exception for this source file, including failing to open the store,
					// falls to the empty outer catch. The loop then moves on to the next file with
					// no report row for the folders not yet reached.
					try
					{
						// A null folder list skips the file entirely. The store is not opened and
						// the controls below are not reset.
						if (this.FolderList != null)
						{
							// Resets the bar, relabels the close button and locks the export and
							// format controls for the duration of this file.
							if (this.progressBar.InvokeRequired)
							{
								this.progressBar.Invoke(new MethodInvoker(delegate
								{
									this.progressBar.Value = 0;
									this.closeButton.Text = Strings.Table.Get(3272);
									this.exportButton.Enabled = false;
									// exportoption is a local captured by the anonymous method.
									// Because Invoke waits for the delegate to finish, the combo
									// text is already stored when the comparison chain below reads
									// it.
									exportoption = this.splitSizeComboBox.Text;
									this.formatListView.Enabled = false;
								}));
							}
							else
							{
								this.progressBar.Value = 0;
								this.closeButton.Text = Strings.Table.Get(3272);
								this.exportButton.Enabled = false;
								exportoption = this.splitSizeComboBox.Text;
								this.formatListView.Enabled = false;
							}
							// Default rollover threshold, kept when the combo text matches none of
							// the table entries below. It is compared against GetFileSize of the
							// destination, and only in the PST mode with splitCheckBox checked.
							long SplitPSTOption = 209715200L;
							// The first table entry equal to the combo text sets the threshold.
							// For example, text equal to entry 48514 gives 104857600, half the
							// default; text equal to entry 48672 gives 16106127360, which is why
							// the variable is a long rather than an int.
							if (exportoption == Strings.Table.Get(48514))
							{
								SplitPSTOption = 104857600L;
							}
							else if (exportoption == Strings.Table.Get(48530))
							{
								SplitPSTOption = 209715200L;
							}
							else if (exportoption == Strings.Table.Get(48546))
							{
								SplitPSTOption = 524288000L;
							}
							else if (exportoption == Strings.Table.Get(48502))
							{
								SplitPSTOption = 1073741824L;
							}
							else if (exportoption == Strings.Table.Get(48562))
							{
								SplitPSTOption = 2147483648L;
							}
							else if (exportoption == Strings.Table.Get(48574))
							{
								SplitPSTOption = 3221225472L;
							}
							else if (exportoption == Strings.Table.Get(48586))
							{
								SplitPSTOption = 4294967296L;
							}
							else if (exportoption == Strings.Table.Get(48598))
							{
								SplitPSTOption = 5368709120L;
							}
							else if (exportoption == Strings.Table.Get(48610))
							{
								SplitPSTOption = 6442450944L;
							}
							else if (exportoption == Strings.Table.Get(48622))
							{
								SplitPSTOption = 7516192768L;
							}
							else if (exportoption == Strings.Table.Get(48634))
							{
								SplitPSTOption = 8589934592L;
							}
							else if (exportoption == Strings.Table.Get(48646))
							{
								SplitPSTOption = 9663676416L;
							}
							else if (exportoption == Strings.Table.Get(48658))
							{
								SplitPSTOption = 10737418240L;
							}
							else if (exportoption == Strings.Table.Get(48672))
							{
								SplitPSTOption = 16106127360L;
							}
							// The source store is also kept in sourceStore so helper methods can
							// reach it. The using block disposes it at the end of each source
							// file, and the field then refers to a closed store.
							using (PersonalStorage pstAspose = this.sourceStore = PersonalStorage.FromFile(this.SourceOSTPath))
							{
								// Dispatch on exportType against table entries. A value matching
								// no branch still opens and disposes the store but exports nothing
								// for this file.
								if (this.exportType == Strings.Table.Get(21000))
								{
									// The destination PST must exist before any folder is created
									// in it. getPSTPath derives its location from SavingPath, and
									// the store stays open until DisposePst is called after the
									// using block or during a rollover.
									this.CreateNewPSTFile(this.getPSTPath(this.SavingPath), this.DestinationStoreName);
									// Folders are exported in FolderList order. A cancel set
									// mid-run stops before the next folder, and the message loop
									// below checks it too.
									foreach (clsFolderList folderinfo in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										// Selection is read from the tree node by its full path,
										// so only checked folders are exported, and a folder can
										// be exported even if its parent is unchecked.
										if (this.IsNodeChecked(folderinfo.TreeNode.FullPath))
										{
											try
											{
												// The folder is looked up again by EntryId in the
												// store just opened, so the FolderInfo used here
												// belongs to sourceStore and not to whatever store
												// produced the list entry.
												Aspose.Email.Storage.Pst.FolderInfo folder = this.sourceStore.GetFolderById(folderinfo.folderInfo.EntryId);
												// ContentCount is taken once here. It drives the
												// empty-folder skip, the progress maximum, the
												// loaded count in the report and the total shown in
												// the status text.
												int PSTImportCount = folder.ContentCount;
												bool isProce = true;
												// With isSkipEmptyFolder on, a folder with zero
												// items gets no target folder and no report row.
												// With it off, such a folder is still created in the
												// destination and logged with 0 of 0.
												if (this.isSkipEmptyFolder && PSTImportCount == 0)
												{
													isProce = false;
												}
												if (isProce)
												{
													// A null or empty path from RemoveRootFromPath
													// skips the folder with no log row.
													string folderPath = this.RemoveRootFromPath(folder.RetrieveFullPath().ToString());
													if (!string.IsNullOrEmpty(folderPath))
													{
														// CreateTargetFolder builds the same folder path,
														// with the source container class, inside the
														// current destination PST. The result is kept in the
														// currentFolder field so the rollover step can
														// replace it.
														this.currentFolder = this.CreateTargetFolder(folderPath, folder.ContainerClass);
														// objLogProgress is a single field reused per
														// folder. The report list keeps a reference to each
														// earlier row, so later updates through this field
														// reach only the current folder's row.
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														try
														{
															if (this.progressBar.InvokeRequired)
															{
																// Controls must not be touched from the worker
																// thread, so list and label updates go through
																// Invoke. Invoke waits for the UI thread, so the
																// objLogProgress read inside the delegate is the one just
																// built. The else branch covers calls made on the UI
																// thread itself.
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																if (this.objLogProgress != null)
																{
																	this.reportListView.AddObject(this.objLogProgress);
																	this.reportListView.RefreshObject(this.objLogProgress);
																	this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																}
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															// Messages are enumerated from the source folder and
															// extracted one at a time below, so only one
															// MapiMessage is handled per iteration.
															IEnumerable<MessageInfo> infos = folder.EnumerateMessages();
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	// The progress maximum is the item count plus one,
																	// e.g. 40 items give 41. This method sets only the
																	// maximum and resets the value to 0.
																	this.progressBar.Maximum = PSTImportCount + 1;
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																this.progressBar.Maximum = PSTImportCount + 1;
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															// A zero count skips enumeration, so a logged empty
															// folder keeps saved_message_count at 0.
															if (PSTImportCount > 0)
															{
																// Two counters: count restarts after each size check
																// and only spaces those checks out, while
																// noswitchpst is the running number of the current
																// message in this folder, used for the report and
																// the 30-message limit.
																int count = 0;
																int noswitchpst = 0;
																foreach (MessageInfo info in infos)
																{
																	// Two-step increment; noswitchpst simply goes up by
																	// one per message, starting at 1 for the first.
																	int noswitchpst2 = noswitchpst;
																	noswitchpst = noswitchpst2 + 1;
																	count++;
																	// The size check runs only on every 31st message,
																	// since count must exceed 30 and is then reset.
																	// Example: messages 1 to 30 pass unchecked, message
																	// 31 checks the file size and sets count to 0, and
																	// the next check comes at message 62. With
																	// splitCheckBox unchecked, count keeps growing and
																	// no check is made.
																	if (this.splitCheckBox.Checked && SplitPSTOption != 0L && SplitPSTOption > 0L && count > 30)
																	{
																		try
																		{
																			// When the destination file has reached the
																			// threshold, the current PST is closed and a new one
																			// is created under the same store name. The folder
																			// is rebuilt in it, so the remaining messages of
																			// this folder continue in the new file.
																			if (this.GetFileSize(this.destinationpath) >= SplitPSTOption)
																			{
																				// The old destination must be released before
																				// CreateNewPSTFile replaces the fields that point to
																				// it; otherwise the full file would stay open.
																				this.DisposePst();
																				this.CreateNewPSTFile(this.getPSTPath(this.SavingPath), this.DestinationStoreName);
																				// Without this, currentFolder would still point into
																				// the closed PST and every following AddMessage
																				// would fail silently in the catch below.
																				this.currentFolder = this.CreateTargetFolder(folderPath, folder.ContainerClass);
																			}
																		}
																		catch
																		{
																		}
																		// Reset even when the size check throws, so a
																		// failing GetFileSize is retried only after another
																		// 31 messages rather than on every message.
																		count = 0;
																	}
																	// Two stop conditions: a cancel, or SoftwareAs
																	// differing from table entry 8284 once the counter
																	// passes 30. The check comes before the count is
																	// recorded, so message 31 stops the loop with
																	// saved_message_count left at 30. The limit applies
																	// per folder, and the next folder starts again at 1.
																	if (this.isCancel || (SoftwareAs != Strings.Table.Get(8284) && noswitchpst > 30))
																	{
																		break;
																	}
																	// Recorded before extraction, so the report counts
																	// the message as handled whatever the outcome of the
																	// add below.
																	this.objLogProgress.saved_message_count = noswitchpst;
																	try
																	{
																		// ExtractMessage loads the full message for the
																		// enumerated MessageInfo from the open source store;
																		// it fails if sourceStore has already been disposed.
																		Aspose.Email.Mapi.MapiMessage item = this.sourceStore.ExtractMessage(info);
																		// Messages go into currentFolder, which the rollover
																		// above may have replaced. A message that fails to
																		// extract or add is skipped and is still counted.
																		this.currentFolder.AddMessage(item);
																		// Status text shows current number, folder total and
																		// subject. In this mode the row refresh sits inside
																		// the subject check, so a message with a null
																		// subject neither updates the status nor refreshes
																		// its report row until a later message does.
																		if (this.mainMessageLabel.InvokeRequired)
																		{
																			this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																			{
																				if (item.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst.ToString() + Strings.Table.Get(14880) + PSTImportCount.ToString() + Strings.Table.Get(48808) + item.Subject.ToString() + Strings.Table.Get(48766);
																					if (this.objLogProgress != null)
																					{
																						this.reportListView.RefreshObject(this.objLogProgress);
																					}
																				}
																			}));
																		}
																		else if (item.Subject != null)
																		{
																			this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst.ToString() + Strings.Table.Get(14880) + PSTImportCount.ToString() + Strings.Table.Get(48808) + item.Subject.ToString() + Strings.Table.Get(48766);
																			if (this.objLogProgress != null)
																			{
																				this.reportListView.RefreshObject(this.objLogProgress);
																			}
																		}
																	}
																	catch
																	{
																	}
																}
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
								else if (this.exportType == Strings.Table.Get(48820) || this.exportType == Strings.Table.Get(48830) || this.exportType == Strings.Table.Get(48840) || this.exportType == Strings.Table.Get(48850))
								{
									// One PDFCreator serves every folder of this source file; it
									// is used only when exportType is entry 48850 but is created
									// for all four types that share this branch.
									PDFCreator pdfCreator = new PDFCreator();
									pdfCreator.tempPath = this.tempPath;
									// This branch serves four exportType values that share the
									// same folder walk and differ only in how each message is
									// written inside the loop.
									foreach (clsFolderList folderinfo2 in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										if (this.IsNodeChecked(folderinfo2.TreeNode.FullPath))
										{
											try
											{
												// Same folder lookup by EntryId as in the PST mode;
												// a failure here or in the path work below skips the
												// folder through the outer catch.
												Aspose.Email.Storage.Pst.FolderInfo folder2 = this.sourceStore.GetFolderById(folderinfo2.folderInfo.EntryId);
												// Output goes to SavingPath, then a folder named
												// after the store, then the cleaned folder path, for
												// example SavingPath\archive\Inbox\Projects when the
												// path helpers leave those names unchanged.
												string currentPath = this.SavingPath;
												string folderPath2 = this.RemoveRootFromPath(folder2.RetrieveFullPath().ToString());
												if (!string.IsNullOrEmpty(folderPath2))
												{
													currentPath = this.CombineFolderPath(currentPath, this.DestinationStoreName);
													currentPath = this.CombineFolderPath(currentPath, this.RemovePstChar(folderPath2));
													// Replace removes every occurrence in one pass, but
													// removing one can join text into a new occurrence,
													// so the loop repeats until none is left. Example
													// with a stand-alone two-letter pattern "ab": "aabb"
													// becomes "ab" after one pass and "" after the
													// second.
													for (; currentPath.Contains(Strings.Table.Get(47594)); currentPath = currentPath.Replace(Strings.Table.Get(47594), ""))
													{
													}
													// Counts and the skip rule match the PST mode: with
													// isSkipEmptyFolder on, an empty folder gets no
													// directory and no report row.
													int PSTImportCount2 = folder2.ContentCount;
													bool isProce2 = true;
													if (this.isSkipEmptyFolder && PSTImportCount2 == 0)
													{
														isProce2 = false;
													}
													if (isProce2)
													{
														// Creates all missing parent directories and does
														// nothing if the directory exists. It runs before
														// the inner try, so a failure here skips the folder
														// through the outer catch before its row is added to
														// the list.
														Directory.CreateDirectory(currentPath);
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder2.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder2.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														try
														{
															// Unlike the PST mode, the row is added to the
															// report list in the second Invoke below, after the
															// message enumeration is obtained.
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.mainMessageLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder2.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																this.mainMessageLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder2.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															IEnumerable<MessageInfo> infos2 = folder2.EnumerateMessages();
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.progressBar.Maximum = PSTImportCount2 + 1;
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder2.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																}));
															}
															else
															{
																this.progressBar.Maximum = PSTImportCount2 + 1;
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder2.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																if (this.objLogProgress != null)
																{
																	this.reportListView.AddObject(this.objLogProgress);
																	this.reportListView.RefreshObject(this.objLogProgress);
																	this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																}
															}
															if (PSTImportCount2 > 0)
															{
																// The running counter also makes file names unique
																// within a folder. It is appended to each name, so
																// two messages both titled "Report" become "Report1"
																// and "Report2" when they are the first two.
																int noswitchpst3 = 0;
																foreach (MessageInfo info2 in infos2)
																{
																	int noswitchpst2 = noswitchpst3;
																	noswitchpst3 = noswitchpst2 + 1;
																	// Same stop rule as the PST mode: cancel, or more
																	// than 30 messages when SoftwareAs differs from
																	// table entry 8284.
																	if (this.isCancel || (SoftwareAs != Strings.Table.Get(8284) && noswitchpst3 > 30))
																	{
																		break;
																	}
																	try
																	{
																		Aspose.Email.Mapi.MapiMessage item2 = this.sourceStore.ExtractMessage(info2);
																		// A null or empty subject leaves only the counter as
																		// the name, so the fifth message without a subject
																		// is saved as "5" plus the extension.
																		string subjectFileName = item2.Subject;
																		if (string.IsNullOrEmpty(subjectFileName))
																		{
																			subjectFileName = "";
																		}
																		// Ten deletions strip the listed table entries from
																		// the subject so the result can be used in a file
																		// name; entry 20330 is removed twice. Each Replace
																		// deletes every occurrence at once.
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(20330), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(14800), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(14826), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(20330), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(1734), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(47628), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(14880), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(48860), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(48496), "");
																		subjectFileName = subjectFileName.Replace(Strings.Table.Get(48866), "");
																		// The counter is appended after cleaning, so it is
																		// never stripped by the replacements above.
																		subjectFileName += noswitchpst3.ToString();
																		// Long paths are shortened to stay under the classic
																		// 260-character Windows path limit, with room left
																		// for the extension. The cut keeps at most the first 25
																		// characters of the cleaned subject plus counter, so
																		// for a long subject the counter is not part of the
																		// name.
																		if (this.GetPathLength(currentPath + Strings.Table.Get(47628) + subjectFileName) > 250)
																		{
																			// Math.Min keeps Substring in range, so a name
																			// already shorter than 25 characters is left whole
																			// instead of throwing.
																			subjectFileName = subjectFileName.Substring(0, Math.Min(25, subjectFileName.Length));
																		}
																		// The per-type saves each have their own catch. A
																		// message that is not of the expected kind fails the
																		// explicit cast with InvalidCastException and is
																		// skipped, while its number is already recorded as
																		// saved.
																		if (this.exportType == Strings.Table.Get(48830))
																		{
																			try
																			{
																				this.objLogProgress.saved_message_count = noswitchpst3;
																				// ToMapiMessageItem returns the typed item for the
																				// message; the cast succeeds only when that item is
																				// a MapiContact.
																				Aspose.Email.Mapi.MapiContact contact = (Aspose.Email.Mapi.MapiContact)item2.ToMapiMessageItem();
																				// The path is directory, separator entry 47628,
																				// cleaned name and extension entry 43316, written in
																				// vCard format.
																				contact.Save(currentPath + Strings.Table.Get(47628) + subjectFileName + Strings.Table.Get(43316), Aspose.Email.Mapi.ContactSaveFormat.VCard);
																			}
																			catch
																			{
																			}
																		}
																		else if (this.exportType == Strings.Table.Get(48840))
																		{
																			try
																			{
																				this.objLogProgress.saved_message_count = noswitchpst3;
																				// Same pattern for calendar items: the cast must
																				// yield a MapiCalendar, which is then written in ICS
																				// format with extension entry 30850.
																				Aspose.Email.Mapi.MapiCalendar appointment = (Aspose.Email.Mapi.MapiCalendar)item2.ToMapiMessageItem();
																				appointment.Save(currentPath + Strings.Table.Get(47628) + subjectFileName + Strings.Table.Get(30850), Aspose.Email.Calendar.AppointmentSaveFormat.Ics);
																			}
																			catch
																			{
																			}
																		}
																		else if (this.exportType == Strings.Table.Get(48850))
																		{
																			try
																			{
																				this.objLogProgress.saved_message_count = noswitchpst3;
																				// PDFCreator takes the whole MapiMessage and the
																				// target path, including extension entry 37080; it
																				// uses the tempPath set when the creator was built.
																				pdfCreator.CreatePDFFromHTMLFile(item2, currentPath + Strings.Table.Get(47628) + subjectFileName + Strings.Table.Get(37080));
																			}
																			catch
																			{
																			}
																		}
																		else
																		{
																			// Reached for the remaining type of this branch,
																			// entry 48820. The message is saved with extension
																			// entry 48872 and the library's default format for a
																			// path-only Save.
																			try
																			{
																				this.objLogProgress.saved_message_count = noswitchpst3;
																				item2.Save(currentPath + Strings.Table.Get(47628) + subjectFileName + Strings.Table.Get(48872));
																			}
																			catch
																			{
																			}
																		}
																		// Runs after the save attempt, whether the save
																		// succeeded or was caught. Here the row refresh sits
																		// outside the subject check, so a null subject still
																		// refreshes the row.
																		if (this.mainMessageLabel.InvokeRequired)
																		{
																			this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																			{
																				if (item2.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst3.ToString() + Strings.Table.Get(14880) + PSTImportCount2.ToString() + Strings.Table.Get(48808) + item2.Subject.ToString() + Strings.Table.Get(48766);
																				}
																				if (this.objLogProgress != null)
																				{
																					this.reportListView.RefreshObject(this.objLogProgress);
																				}
																			}));
																		}
																		else
																		{
																			if (item2.Subject != null)
																			{
																				this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst3.ToString() + Strings.Table.Get(14880) + PSTImportCount2.ToString() + Strings.Table.Get(48808) + item2.Subject.ToString() + Strings.Table.Get(48766);
																			}
																			if (this.objLogProgress != null)
																			{
																				this.reportListView.RefreshObject(this.objLogProgress);
																			}
																		}
																	}
																	catch
																	{
																	}
																}
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
								else if (this.exportType == Strings.Table.Get(24472))
								{
									// Mode 24472 first writes EML files to a working folder under
									// the system temp path, named after the store, and afterwards
									// hands that folder to an external executable.
									string ExportTempPath = this.CombineFolderPath(Path.GetTempPath(), this.DestinationStoreName);
									try
									{
										// Deleting the folder first keeps files from an earlier
										// run of the same store out of the package. If the delete
										// throws, CreateDirectory is skipped too, but the
										// per-folder CreateDirectory below still builds the needed
										// path.
										RecursiveDelete(new DirectoryInfo(ExportTempPath));
										Directory.CreateDirectory(ExportTempPath);
									}
									catch
									{
									}
									// Same folder walk and selection rules as the other modes;
									// only the output root differs.
									foreach (clsFolderList folderinfo3 in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										if (this.IsNodeChecked(folderinfo3.TreeNode.FullPath))
										{
											try
											{
												Aspose.Email.Storage.Pst.FolderInfo folder3 = this.sourceStore.GetFolderById(folderinfo3.folderInfo.EntryId);
												string folderPath3 = this.RemoveRootFromPath(folder3.RetrieveFullPath().ToString());
												if (!string.IsNullOrEmpty(folderPath3))
												{
													string currentPath2 = ExportTempPath;
													// The store name is already part of ExportTempPath,
													// so only the cleaned folder path is appended here.
													currentPath2 = this.CombineFolderPath(currentPath2, this.RemovePstChar(folderPath3));
													for (; currentPath2.Contains(Strings.Table.Get(47594)); currentPath2 = currentPath2.Replace(Strings.Table.Get(47594), ""))
													{
													}
													int PSTImportCount3 = folder3.ContentCount;
													bool isProce3 = true;
													if (this.isSkipEmptyFolder && PSTImportCount3 == 0)
													{
														isProce3 = false;
													}
													if (isProce3)
													{
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder3.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder3.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														// Unlike the PDF branch, the row fields are filled
														// before the directory is created; if creation
														// throws, the row is never added to the list.
														Directory.CreateDirectory(currentPath2);
														try
														{
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder3.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder3.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															IEnumerable<MessageInfo> infos3 = folder3.EnumerateMessages();
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.progressBar.Maximum = PSTImportCount3 + 1;
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder3.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																}));
															}
															else
															{
																this.progressBar.Maximum = PSTImportCount3 + 1;
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder3.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																if (this.objLogProgress != null)
																{
																	this.reportListView.AddObject(this.objLogProgress);
																	this.reportListView.RefreshObject(this.objLogProgress);
																	this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																}
															}
															if (PSTImportCount3 > 0)
															{
																int noswitchpst4 = 0;
																foreach (MessageInfo info3 in infos3)
																{
																	// Here cancel is checked before the counter moves;
																	// the 30-message limit check follows separately with
																	// the same effect as in the other modes.
																	if (this.isCancel)
																	{
																		break;
																	}
																	int noswitchpst2 = noswitchpst4;
																	noswitchpst4 = noswitchpst2 + 1;
																	if (SoftwareAs != Strings.Table.Get(8284) && noswitchpst4 > 30)
																	{
																		break;
																	}
																	// The count is recorded before the message class
																	// test, so filtered-out messages also raise the
																	// saved count and the status counter.
																	this.objLogProgress.saved_message_count = noswitchpst4;
																	try
																	{
																		Aspose.Email.Mapi.MapiMessage item3 = this.sourceStore.ExtractMessage(info3);
																		// Messages whose lowercased MessageClass contains
																		// any of the five table entries are not written. The
																		// status and row refresh below still run for them.
																		if (!item3.MessageClass.ToLower().Contains(Strings.Table.Get(47970)) && !item3.MessageClass.ToLower().Contains(Strings.Table.Get(47838)) && !item3.MessageClass.ToLower().Contains(Strings.Table.Get(47896)) && !item3.MessageClass.ToLower().Contains(Strings.Table.Get(47680)) && !item3.MessageClass.ToLower().Contains(Strings.Table.Get(47778)))
																		{
																			string subjectFileName2 = item3.Subject;
																			if (string.IsNullOrEmpty(subjectFileName2))
																			{
																				subjectFileName2 = "";
																			}
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(20330), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(14800), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(14826), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(20330), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(1734), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(47628), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(14880), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(48860), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(48496), "");
																			subjectFileName2 = subjectFileName2.Replace(Strings.Table.Get(48866), "");
																			// Same naming rule as the PDF branch: cleaned
																			// subject plus running number, shortened to 25
																			// characters when GetPathLength of the full path
																			// exceeds 250.
																			subjectFileName2 += noswitchpst4.ToString();
																			if (this.GetPathLength(currentPath2 + Strings.Table.Get(47628) + subjectFileName2) > 250)
																			{
																				subjectFileName2 = subjectFileName2.Substring(0, Math.Min(25, subjectFileName2.Length));
																			}
																			// Written as EML with extension entry 29202 into the
																			// mirrored folder tree under the temp root.
																			item3.Save(currentPath2 + Strings.Table.Get(47628) + subjectFileName2 + Strings.Table.Get(29202), Aspose.Email.SaveOptions.DefaultEml);
																		}
																		if (this.mainMessageLabel.InvokeRequired)
																		{
																			this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																			{
																				if (item3.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst4.ToString() + Strings.Table.Get(14880) + PSTImportCount3.ToString() + Strings.Table.Get(48808) + item3.Subject.ToString() + Strings.Table.Get(48766);
																				}
																				if (this.objLogProgress != null)
																				{
																					this.reportListView.RefreshObject(this.objLogProgress);
																				}
																			}));
																		}
																		else
																		{
																			if (item3.Subject != null)
																			{
																				this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst4.ToString() + Strings.Table.Get(14880) + PSTImportCount3.ToString() + Strings.Table.Get(48808) + item3.Subject.ToString() + Strings.Table.Get(48766);
																			}
																			if (this.objLogProgress != null)
																			{
																				this.reportListView.RefreshObject(this.objLogProgress);
																			}
																		}
																	}
																	catch
																	{
																	}
																}
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
										}
									}

									// Runs once every folder is done or the loop broke on cancel,
									// so a cancelled run still packs what was written so far.
									if (this.mainMessageLabel.InvokeRequired)
									{
										this.mainMessageLabel.Invoke(new MethodInvoker(delegate
										{
											this.statusLabel.Text = Strings.Table.Get(48884);
										}));
									}
									else
									{
										this.statusLabel.Text = Strings.Table.Get(48884);
									}
									{
										// ExportTempPath2 starts as the temp folder that is
										// packed; below it is reused for the intermediate output
										// file of the second run.
										string ExportTempPath2 = ExportTempPath;
										// First output: a file named after the store with
										// extension entry 42402, placed directly in SavingPath.
										string PSTPath = this.CombineFolderPath(this.SavingPath, this.DestinationStoreName + Strings.Table.Get(42402));
										// The packer is expected next to the application, at
										// StartupPath plus entry 48978. If it is missing,
										// Process.Start throws, the catch swallows it, and no
										// output file is produced.
										string executableFile = Application.StartupPath + Strings.Table.Get(48978);
										try
										{
											ProcessStartInfo processStartInfo = new ProcessStartInfo();
											processStartInfo.FileName = executableFile;
											// The arguments are built from table entries placed
											// around the output path and the input folder; the
											// same template is reused for the second run.
											processStartInfo.Arguments = Strings.Table.Get(48998) + PSTPath + Strings.Table.Get(5716) + ExportTempPath2 + Strings.Table.Get(49020);
											// Hidden window so no console appears. WaitForExit
											// blocks this worker thread until the tool ends, and a
											// hung tool holds the whole export here.
											processStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
											using (Process process = Process.Start(processStartInfo))
											{
												process.WaitForExit();
											}
										}
										catch
										{
										}
										if (this.mainMessageLabel.InvokeRequired)
										{
											this.mainMessageLabel.Invoke(new MethodInvoker(delegate
											{
												this.statusLabel.Text = Strings.Table.Get(49038);
											}));
										}
										else
										{
											this.statusLabel.Text = Strings.Table.Get(49038);
										}
										try
										{
											// Second pass: if the first output file exists, it
											// becomes the input of another run whose output uses
											// extension entry 22726. With no first output, this
											// step is skipped and only the status text below
											// changes.
											ExportTempPath2 = PSTPath;
											if (File.Exists(ExportTempPath2))
											{
												// Example with store "archive": the first run writes
												// archive plus entry 42402, and this run reads that
												// file and writes archive plus entry 22726 into the
												// same SavingPath.
												PSTPath = this.CombineFolderPath(this.SavingPath, this.DestinationStoreName + Strings.Table.Get(22726));
												ProcessStartInfo processStartInfo2 = new ProcessStartInfo();
												processStartInfo2.FileName = executableFile;
												processStartInfo2.Arguments = Strings.Table.Get(48998) + PSTPath + Strings.Table.Get(5716) + ExportTempPath2 + Strings.Table.Get(49020);
												processStartInfo2.WindowStyle = ProcessWindowStyle.Hidden;
												using (Process process2 = Process.Start(processStartInfo2))
												{
													process2.WaitForExit();
												}
												// The intermediate file is deleted only after the
												// second run has returned; if starting that run
												// throws, the delete is skipped and the intermediate
												// file stays.
												File.Delete(ExportTempPath2);
											}
										}
										catch
										{
										}
										if (this.mainMessageLabel.InvokeRequired)
										{
											this.mainMessageLabel.Invoke(new MethodInvoker(delegate
											{
												this.statusLabel.Text = Strings.Table.Get(49132);
											}));
										}
										else
										{
											this.statusLabel.Text = Strings.Table.Get(49132);
										}
										try
										{
											// The temp folder is removed after both runs,
											// including on cancel. A failed delete is swallowed
											// and leaves the EML files in the temp path.
											RecursiveDelete(new DirectoryInfo(ExportTempPath));
										}
										catch
										{
										}
									}
								}
								else if (this.exportType == Strings.Table.Get(49188))
								{
									// Mode 49188 writes EML files straight into the output tree,
									// using the same message filter and naming rules as the packed
									// mode.
									foreach (clsFolderList folderinfo4 in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										if (this.IsNodeChecked(folderinfo4.TreeNode.FullPath))
										{
											try
											{
												Aspose.Email.Storage.Pst.FolderInfo folder4 = this.sourceStore.GetFolderById(folderinfo4.folderInfo.EntryId);
												string folderPath4 = this.RemoveRootFromPath(folder4.RetrieveFullPath().ToString());
												if (!string.IsNullOrEmpty(folderPath4))
												{
													string currentPath3 = this.SavingPath;
													// Here the store name and the folder path are joined
													// with table entry 47628 before CombineFolderPath. The
													// repeated-removal pass used in the other modes is
													// not applied to this path.
													string currentPath4 = this.CombineFolderPath(currentPath3, this.DestinationStoreName + Strings.Table.Get(47628) + this.RemovePstChar(folderPath4));
													// Counts, skip rule and row handling follow the same
													// pattern as the other file modes.
													int PSTImportCount4 = folder4.ContentCount;
													bool isProce4 = true;
													if (this.isSkipEmptyFolder && PSTImportCount4 == 0)
													{
														isProce4 = false;
													}
													if (isProce4)
													{
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder4.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder4.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														// Created before the inner try, so a path that
														// cannot be created skips this folder through the
														// outer catch without a visible row.
														Directory.CreateDirectory(currentPath4);
														try
														{
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder4.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder4.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															IEnumerable<MessageInfo> infos4 = folder4.EnumerateMessages();
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.progressBar.Maximum = PSTImportCount4 + 1;
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder4.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																}));
															}
															else
															{
																this.progressBar.Maximum = PSTImportCount4 + 1;
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder4.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																if (this.objLogProgress != null)
																{
																	this.reportListView.AddObject(this.objLogProgress);
																	this.reportListView.RefreshObject(this.objLogProgress);
																	this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																}
															}
															// Same per-message sequence as the temp-folder mode:
															// count, stop checks, record, extract, filter by
															// class, clean the name, save, then update the
															// status.
															if (PSTImportCount4 > 0)
															{
																int noswitchpst5 = 0;
																foreach (MessageInfo info4 in infos4)
																{
																	int noswitchpst2 = noswitchpst5;
																	noswitchpst5 = noswitchpst2 + 1;
																	if (this.isCancel || (SoftwareAs != Strings.Table.Get(8284) && noswitchpst5 > 30))
																	{
																		break;
																	}
																	this.objLogProgress.saved_message_count = noswitchpst5;
																	try
																	{
																		Aspose.Email.Mapi.MapiMessage item4 = this.sourceStore.ExtractMessage(info4);
																		// The five MessageClass tests repeat those of the
																		// temp-folder mode. A matching message is counted
																		// but gets no file.
																		if (!item4.MessageClass.ToLower().Contains(Strings.Table.Get(47970)) && !item4.MessageClass.ToLower().Contains(Strings.Table.Get(47838)) && !item4.MessageClass.ToLower().Contains(Strings.Table.Get(47896)) && !item4.MessageClass.ToLower().Contains(Strings.Table.Get(47680)) && !item4.MessageClass.ToLower().Contains(Strings.Table.Get(47778)))
																		{
																			string subjectFileName3 = item4.Subject;
																			if (string.IsNullOrEmpty(subjectFileName3))
																			{
																				subjectFileName3 = "";
																			}
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(20330), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(14800), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(14826), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(20330), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(1734), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(47628), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(14880), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(48860), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(48496), "");
																			subjectFileName3 = subjectFileName3.Replace(Strings.Table.Get(48866), "");
																			subjectFileName3 += noswitchpst5.ToString();
																			if (this.GetPathLength(currentPath4 + Strings.Table.Get(47628) + subjectFileName3) > 250)
																			{
																				subjectFileName3 = subjectFileName3.Substring(0, Math.Min(25, subjectFileName3.Length));
																			}
																			// Saved as EML with extension entry 29202 into the
																			// folder built above.
																			item4.Save(currentPath4 + Strings.Table.Get(47628) + subjectFileName3 + Strings.Table.Get(29202), Aspose.Email.SaveOptions.DefaultEml);
																		}
																		if (this.mainMessageLabel.InvokeRequired)
																		{
																			this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																			{
																				if (item4.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst5.ToString() + Strings.Table.Get(14880) + PSTImportCount4.ToString() + Strings.Table.Get(48808) + item4.Subject.ToString() + Strings.Table.Get(48766);
																				}
																				if (this.objLogProgress != null)
																				{
																					this.reportListView.RefreshObject(this.objLogProgress);
																				}
																			}));
																		}
																		else
																		{
																			if (item4.Subject != null)
																			{
																				this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst5.ToString() + Strings.Table.Get(14880) + PSTImportCount4.ToString() + Strings.Table.Get(48808) + item4.Subject.ToString() + Strings.Table.Get(48766);
																			}
																			if (this.objLogProgress != null)
																			{
																				this.reportListView.RefreshObject(this.objLogProgress);
																			}
																		}
																	}
																	catch
																	{
																	}
																}
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
								else if (this.exportType == Strings.Table.Get(49198))
								{
									// Mode 49198 writes one mbox file per selected folder instead
									// of one file per message.
									foreach (clsFolderList folderinfo8 in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										if (this.IsNodeChecked(folderinfo8.TreeNode.FullPath))
										{
											try
											{
												Aspose.Email.Storage.Pst.FolderInfo folder9 = this.sourceStore.GetFolderById(folderinfo8.folderInfo.EntryId);
												string folderPath7 = this.RemoveRootFromPath(folder9.RetrieveFullPath().ToString());
												if (!string.IsNullOrEmpty(folderPath7))
												{
													// Store name and cleaned folder path are joined with
													// entry 47628, stripped of entry 47594 repeatedly,
													// and then entry 14880 is replaced by entry 1998.
													string currentPath9 = this.CombineFolderPath(this.SavingPath, this.DestinationStoreName + Strings.Table.Get(47628) + this.RemovePstChar(folderPath7));
													for (; currentPath9.Contains(Strings.Table.Get(47594)); currentPath9 = currentPath9.Replace(Strings.Table.Get(47594), ""))
													{
													}
													currentPath9 = currentPath9.Replace(Strings.Table.Get(14880), Strings.Table.Get(1998));
													int PSTImportCount8 = folder9.ContentCount;
													bool isProce8 = true;
													if (this.isSkipEmptyFolder && PSTImportCount8 == 0)
													{
														isProce8 = false;
													}
													if (isProce8)
													{
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder9.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder9.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														// The directory is created before the
														// container-class test, so a folder that the test
														// excludes still gets an empty directory but no mbox
														// file and no report row.
														Directory.CreateDirectory(currentPath9);
														// Whole folders are filtered here by lowercased
														// ContainerClass against the same five table entries
														// used for message classes; the per-message test
														// below applies again inside folders that pass.
														if (!folder9.ContainerClass.ToLower().Contains(Strings.Table.Get(47970)) && !folder9.ContainerClass.ToLower().Contains(Strings.Table.Get(47838)) && !folder9.ContainerClass.ToLower().Contains(Strings.Table.Get(47896)) && !folder9.ContainerClass.ToLower().Contains(Strings.Table.Get(47680)) && !folder9.ContainerClass.ToLower().Contains(Strings.Table.Get(47778)))
														{
															// The mbox file name comes from the folder's
															// DisplayName with four table entries replaced by
															// entry 1998 rather than deleted, so unlike the
															// per-message modes, the name keeps its length.
															string mboxFileName = folder9.DisplayName.Replace(Strings.Table.Get(20330), Strings.Table.Get(1998)).Replace(Strings.Table.Get(47628), Strings.Table.Get(1998)).Replace(Strings.Table.Get(48496), Strings.Table.Get(1998)).Replace(Strings.Table.Get(14880), Strings.Table.Get(1998));
															// The mbox file sits inside the folder's own
															// directory, named after the folder, with extension
															// entry 49210.
															string mboxFilePath = currentPath9 + Strings.Table.Get(47628) + mboxFileName + Strings.Table.Get(49210);
															try
															{
																// The writer stays open for the whole folder and is
																// disposed after the message loop, also when the loop
																// stops on cancel, on the trial limit or on an error.
																this.mboxStorageWriter = new Aspose.Email.Storage.Mbox.MboxrdStorageWriter(mboxFilePath, true);
																if (this.progressBar.InvokeRequired)
																{
																	this.progressBar.Invoke(new MethodInvoker(delegate
																	{
																		this.statusLabel.Text = Strings.Table.Get(48686);
																		this.statusLabel.Text = Strings.Table.Get(48720) + folder9.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																		if (this.objLogProgress != null)
																		{
																			this.reportListView.AddObject(this.objLogProgress);
																			this.reportListView.RefreshObject(this.objLogProgress);
																			this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																		}
																	}));
																}
																else
																{
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder9.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																}
																IEnumerable<MessageInfo> infos8 = folder9.EnumerateMessages();
																if (this.progressBar.InvokeRequired)
																{
																	this.progressBar.Invoke(new MethodInvoker(delegate
																	{
																		this.progressBar.Maximum = PSTImportCount8 + 1;
																		this.statusLabel.Text = Strings.Table.Get(48686);
																		this.statusLabel.Text = Strings.Table.Get(48720) + folder9.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	}));
																}
																else
																{
																	this.progressBar.Maximum = PSTImportCount8 + 1;
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder9.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}
																// Every message that passes the class filter is
																// appended to the one open writer, so the archive
																// holds the folder's messages in enumeration order.
																if (PSTImportCount8 > 0)
																{
																	int noswitchpst9 = 0;
																	foreach (MessageInfo info8 in infos8)
																	{
																		int noswitchpst2 = noswitchpst9;
																		noswitchpst9 = noswitchpst2 + 1;
																		// Same stop rule as the other modes. A break here
																		// leaves the loop and the finally below still
																		// disposes the writer, so the partial archive is
																		// closed.
																		if (this.isCancel || (SoftwareAs != Strings.Table.Get(8284) && noswitchpst9 > 30))
																		{
																			break;
																		}
																		this.objLogProgress.saved_message_count = noswitchpst9;
																		try
																		{
																			Aspose.Email.Mapi.MapiMessage item11 = this.sourceStore.ExtractMessage(info8);
																			// Messages matching the class filter are left out of
																			// the archive but still counted in the report.
																			if (!item11.MessageClass.ToLower().Contains(Strings.Table.Get(47970)) && !item11.MessageClass.ToLower().Contains(Strings.Table.Get(47838)) && !item11.MessageClass.ToLower().Contains(Strings.Table.Get(47896)) && !item11.MessageClass.ToLower().Contains(Strings.Table.Get(47680)) && !item11.MessageClass.ToLower().Contains(Strings.Table.Get(47778)))
																			{
																				try
																				{
																					// Each message is converted to a MailMessage with
																					// default conversion options before writing. A
																					// failed conversion or write drops just that
																					// message, and the writer stays usable for the next
																					// one.
																					this.mboxStorageWriter.WriteMessage(item11.ToMailMessage(new Aspose.Email.Mapi.MailConversionOptions()));
																				}
																				catch
																				{
																				}
																			}
																			if (this.mainMessageLabel.InvokeRequired)
																			{
																				this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																				{
																					if (item11.Subject != null)
																					{
																						this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst9.ToString() + Strings.Table.Get(14880) + PSTImportCount8.ToString() + Strings.Table.Get(48808) + item11.Subject.ToString() + Strings.Table.Get(48766);
																					}
																					if (this.objLogProgress != null)
																					{
																						this.reportListView.RefreshObject(this.objLogProgress);
																					}
																				}));
																			}
																			else
																			{
																				if (item11.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst9.ToString() + Strings.Table.Get(14880) + PSTImportCount8.ToString() + Strings.Table.Get(48808) + item11.Subject.ToString() + Strings.Table.Get(48766);
																				}
																				if (this.objLogProgress != null)
																				{
																					this.reportListView.RefreshObject(this.objLogProgress);
																				}
																			}
																		}
																		catch
																		{
																		}
																	}
																}
															}
															catch
															{
															}
															finally
															{
																// Closes this folder's archive, even after an error,
																// before the next folder creates a new writer in the same field.
																this.mboxStorageWriter?.Dispose();
															}
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
								else if (this.exportType == Strings.Table.Get(49224))
								{
									// Mode 49224 mirrors the EML-to-disk mode but writes the EMLX
									// format instead.
									foreach (clsFolderList folderinfo5 in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										if (this.IsNodeChecked(folderinfo5.TreeNode.FullPath))
										{
											try
											{
												Aspose.Email.Storage.Pst.FolderInfo folder5 = this.sourceStore.GetFolderById(folderinfo5.folderInfo.EntryId);
												string folderPath5 = this.RemoveRootFromPath(folder5.RetrieveFullPath().ToString());
												if (!string.IsNullOrEmpty(folderPath5))
												{
													string currentPath5 = this.SavingPath;
													// Same output path rule as the EML mode: SavingPath,
													// store name joined by entry 47628 to the cleaned
													// folder path, then repeated removal of entry 47594.
													string currentPath6 = this.CombineFolderPath(currentPath5, this.DestinationStoreName + Strings.Table.Get(47628) + this.RemovePstChar(folderPath5));
													for (; currentPath6.Contains(Strings.Table.Get(47594)); currentPath6 = currentPath6.Replace(Strings.Table.Get(47594), ""))
													{
													}
													int PSTImportCount5 = folder5.ContentCount;
													bool isProce5 = true;
													if (this.isSkipEmptyFolder && PSTImportCount5 == 0)
													{
														isProce5 = false;
													}
													if (isProce5)
													{
														// Here the directory is created before the row
														// fields, as in the PDF branch; a failure skips the
														// folder before any row exists.
														Directory.CreateDirectory(currentPath6);
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder5.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder5.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														try
														{
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder5.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																}));
															}
															else
															{
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder5.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																if (this.objLogProgress != null)
																{
																	this.reportListView.AddObject(this.objLogProgress);
																	this.reportListView.RefreshObject(this.objLogProgress);
																	this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																}
															}
															IEnumerable<MessageInfo> infos5 = folder5.EnumerateMessages();
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.progressBar.Maximum = PSTImportCount5 + 1;
																	this.statusLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder5.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																this.progressBar.Maximum = PSTImportCount5 + 1;
																this.statusLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder5.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															if (PSTImportCount5 > 0)
															{
																int noswitchpst6 = 0;
																foreach (MessageInfo info5 in infos5)
																{
																	if (this.isCancel)
																	{
																		break;
																	}
																	int noswitchpst2 = noswitchpst6;
																	noswitchpst6 = noswitchpst2 + 1;
																	// The 30-message limit is checked after cancel, with
																	// the counter already advanced, so the 31st message
																	// stops the loop before it is recorded.
																	if (SoftwareAs != Strings.Table.Get(8284) && noswitchpst6 > 30)
																	{
																		break;
																	}
																	this.objLogProgress.saved_message_count = noswitchpst6;
																	try
																	{
																		Aspose.Email.Mapi.MapiMessage item5 = this.sourceStore.ExtractMessage(info5);
																		// Same five-entry MessageClass filter as the EML
																		// modes; filtered messages are counted but not
																		// saved.
																		if (!item5.MessageClass.ToLower().Contains(Strings.Table.Get(47970)) && !item5.MessageClass.ToLower().Contains(Strings.Table.Get(47838)) && !item5.MessageClass.ToLower().Contains(Strings.Table.Get(47896)) && !item5.MessageClass.ToLower().Contains(Strings.Table.Get(47680)) && !item5.MessageClass.ToLower().Contains(Strings.Table.Get(47778)))
																		{
																			string subjectFileName4 = item5.Subject;
																			if (string.IsNullOrEmpty(subjectFileName4))
																			{
																				subjectFileName4 = "";
																			}
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(20330), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(14800), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(14826), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(20330), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(1734), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(47628), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(14880), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(48860), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(48496), "");
																			subjectFileName4 = subjectFileName4.Replace(Strings.Table.Get(48866), "");
																			subjectFileName4 += noswitchpst6.ToString();
																			if (this.GetPathLength(currentPath6 + Strings.Table.Get(47628) + subjectFileName4) > 250)
																			{
																				subjectFileName4 = subjectFileName4.Substring(0, Math.Min(25, subjectFileName4.Length));
																			}
																			// Saved with extension entry 49236 using save
																			// options created for the EMLX type.
																			item5.Save(currentPath6 + Strings.Table.Get(47628) + subjectFileName4 + Strings.Table.Get(49236), Aspose.Email.SaveOptions.CreateSaveOptions(Aspose.Email.MailMessageSaveType.EmlxFormat));
																		}
																		if (this.mainMessageLabel.InvokeRequired)
																		{
																			this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																			{
																				if (item5.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst6.ToString() + Strings.Table.Get(14880) + PSTImportCount5.ToString() + Strings.Table.Get(48808) + item5.Subject.ToString() + Strings.Table.Get(48766);
																				}
																				if (this.objLogProgress != null)
																				{
																					this.reportListView.RefreshObject(this.objLogProgress);
																				}
																			}));
																		}
																		else
																		{
																			if (item5.Subject != null)
																			{
																				this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst6.ToString() + Strings.Table.Get(14880) + PSTImportCount5.ToString() + Strings.Table.Get(48808) + item5.Subject.ToString() + Strings.Table.Get(48766);
																			}
																			if (this.objLogProgress != null)
																			{
																				this.reportListView.RefreshObject(this.objLogProgress);
																			}
																		}
																	}
																	catch
																	{
																	}
																}
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
								else if (this.exportType == Strings.Table.Get(48438))
								{
									// Mode 48438 writes each message as an HTML file, with the
									// same folder walk, filter and naming rules as the EML modes.
									foreach (clsFolderList folderinfo6 in this.FolderList)
									{
										if (this.isCancel)
										{
											break;
										}
										if (this.IsNodeChecked(folderinfo6.TreeNode.FullPath))
										{
											try
											{
												Aspose.Email.Storage.Pst.FolderInfo folder6 = this.sourceStore.GetFolderById(folderinfo6.folderInfo.EntryId);
												string folderPath6 = this.RemoveRootFromPath(folder6.RetrieveFullPath().ToString());
												if (!string.IsNullOrEmpty(folderPath6))
												{
													string currentPath7 = this.SavingPath;
													// Same path construction as the EML and EMLX modes.
													string currentPath8 = this.CombineFolderPath(currentPath7,this.DestinationStoreName + Strings.Table.Get(47628) + this.RemovePstChar(folderPath6));
													for (; currentPath8.Contains(Strings.Table.Get(47594)); currentPath8 = currentPath8.Replace(Strings.Table.Get(47594), ""))
													{
													}
													int PSTImportCount6 = folder6.ContentCount;
													bool isProce6 = true;
													if (this.isSkipEmptyFolder && PSTImportCount6 == 0)
													{
														isProce6 = false;
													}
													if (isProce6)
													{
														Directory.CreateDirectory(currentPath8);
														this.objLogProgress = new savingLogProgress();
														this.objLogProgress.mailbox_name = this.DestinationStoreName;
														this.objLogProgress.folder_path = folder6.RetrieveFullPath().ToString();
														this.objLogProgress.loaded_message_count = folder6.ContentCount;
														this.objLogProgress.saved_message_count = 0L;
														try
														{
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	// This mode sets its first status text on
																	// mainMessageLabel, where most other modes use
																	// statusLabel.
																	this.mainMessageLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder6.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																	if (this.objLogProgress != null)
																	{
																		this.reportListView.AddObject(this.objLogProgress);
																		this.reportListView.RefreshObject(this.objLogProgress);
																		this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																	}
																}));
															}
															else
															{
																this.mainMessageLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder6.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																if (this.objLogProgress != null)
																{
																	this.reportListView.AddObject(this.objLogProgress);
																	this.reportListView.RefreshObject(this.objLogProgress);
																	this.reportListView.EnsureVisible(this.reportListView.GetItemCount() - 1);
																}
															}
															IEnumerable<MessageInfo> infos6 = folder6.EnumerateMessages();
															if (this.progressBar.InvokeRequired)
															{
																this.progressBar.Invoke(new MethodInvoker(delegate
																{
																	this.progressBar.Maximum = PSTImportCount6 + 1;
																	this.mainMessageLabel.Text = Strings.Table.Get(48686);
																	this.statusLabel.Text = Strings.Table.Get(48720) + folder6.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
																}));
															}
															else
															{
																this.progressBar.Maximum = PSTImportCount6 + 1;
																this.mainMessageLabel.Text = Strings.Table.Get(48686);
																this.statusLabel.Text = Strings.Table.Get(48720) + folder6.RetrieveFullPath().ToString() + Strings.Table.Get(48766);
															}
															if (PSTImportCount6 > 0)
															{
																int noswitchpst7 = 0;
																foreach (MessageInfo info6 in infos6)
																{
																	if (this.isCancel)
																	{
																		break;
																	}
																	int noswitchpst2 = noswitchpst7;
																	noswitchpst7 = noswitchpst2 + 1;
																	if (SoftwareAs != Strings.Table.Get(8284) && noswitchpst7 > 30)
																	{
																		break;
																	}
																	this.objLogProgress.saved_message_count = noswitchpst7;
																	try
																	{
																		Aspose.Email.Mapi.MapiMessage item6 = this.sourceStore.ExtractMessage(info6);
																		if (!item6.MessageClass.ToLower().Contains(Strings.Table.Get(47970)) && !item6.MessageClass.ToLower().Contains(Strings.Table.Get(47838)) && !item6.MessageClass.ToLower().Contains(Strings.Table.Get(47896)) && !item6.MessageClass.ToLower().Contains(Strings.Table.Get(47680)) && !item6.MessageClass.ToLower().Contains(Strings.Table.Get(47778)))
																		{
																			string subjectFileName5 = item6.Subject;
																			if (string.IsNullOrEmpty(subjectFileName5))
																			{
																				subjectFileName5 = "";
																			}
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(20330), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(14800), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(14826), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(20330), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(1734), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(47628), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(14880), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(48860), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(48496), "");
																			subjectFileName5 = subjectFileName5.Replace(Strings.Table.Get(48866), "");
																			subjectFileName5 += noswitchpst7.ToString();
																			if (this.GetPathLength(currentPath8 + Strings.Table.Get(47628) + subjectFileName5) > 250)
																			{
																				subjectFileName5 = subjectFileName5.Substring(0, Math.Min(25, subjectFileName5.Length));
																			}
																			// Saved with default HTML options and extension
																			// entry 5076; a failure drops the message after it
																			// has been counted.
																			item6.Save(currentPath8 + Strings.Table.Get(47628) + subjectFileName5 + Strings.Table.Get(5076), Aspose.Email.SaveOptions.DefaultHtml);
																		}
																		if (this.mainMessageLabel.InvokeRequired)
																		{
																			this.mainMessageLabel.Invoke(new MethodInvoker(delegate
																			{
																				if (item6.Subject != null)
																				{
																					this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst7.ToString() + Strings.Table.Get(14880) + PSTImportCount6.ToString() + Strings.Table.Get(48808) + item6.Subject.ToString() + Strings.Table.Get(48766);
																				}
																				if (this.objLogProgress != null)
																				{
																					this.reportListView.RefreshObject(this.objLogProgress);
																				}
																			}));
																		}
																		else
																		{
																			if (item6.Subject != null)
																			{
																				this.statusLabel.Text = Strings.Table.Get(48774) + noswitchpst7.ToString() + Strings.Table.Get(14880) + PSTImportCount6.ToString() + Strings.Table.Get(48808) + item6.Subject.ToString() + Strings.Table.Get(48766);
																			}
																			if (this.objLogProgress != null)
																			{
																				this.reportListView.RefreshObject(this.objLogProgress);
																			}
																		}
																	}
																	catch
																	{
																	}
																}
															}
														}
														catch
														{
														}
													}
												}
											}
											catch
											{
											}
										}
									}
								}
							}
							// Runs after the using block has disposed the source store. Only the
							// PST mode holds an open destination at this point. The rollover step
							// closes each full file before opening the next, and this call closes
							// the last one. An exception earlier in this file skips this call
							// through the outer catch.
							if (this.exportType == Strings.Table.Get(21000))
							{
								this.DisposePst();
							}
						}
					}
					catch
					{
					}
				}
				// Runs once after all source files are done, whether or not the run was cancelled.
				// Process.Start on a folder path opens that folder in the shell. That is Windows only:
				// where the shell refuses a folder (Mono), it is skipped and the ending runs on.
				if (this.progressBar.InvokeRequired)
				{
					// Restores the controls locked at the start of each file, in one synchronous
					// call so the UI is settled before the tab switch below.
					this.progressBar.Invoke(new MethodInvoker(delegate
					{
						this.progressBar.Value = 0;
						// The close button gets a different table entry from the one set while
						// exporting, returning it to its idle text.
						this.closeButton.Text = Strings.Table.Get(11904);
						this.exportButton.Enabled = true;
						this.formatListView.Enabled = true;
						try { Process.Start(this.SavingPath); } catch { }
						this.statusLabel.Text = Strings.Table.Get(49250);
					}));
				}
				else
				{
					this.progressBar.Value = 0;
					this.closeButton.Text = Strings.Table.Get(11904);
					this.exportButton.Enabled = true;
					this.formatListView.Enabled = true;
					try { Process.Start(this.SavingPath); } catch { }
					this.statusLabel.Text = Strings.Table.Get(49250);
				}
			}
			// Runs on every call, including an empty source list, and returns the user to the
			// settings tab with browsing re-enabled.
			if (this.progressBar.InvokeRequired)
			{
				this.progressBar.Invoke(new MethodInvoker(delegate
				{
					this.tabControl.SelectedTab = this.settingsTabPage;
					this.browseButton.Enabled = true;
				}));
			}
			else
			{
				this.tabControl.SelectedTab = this.settingsTabPage;
				this.browseButton.Enabled = true;
			}
			// A cancelled run closes the form once the export has stopped and the controls have
			// been restored.
			if (this.isCancel)
			{
				if (this.progressBar.InvokeRequired)
				{
					// base.Close must run on the UI thread, so it is sent through Invoke when
					// called from the worker.
					this.progressBar.Invoke(new MethodInvoker(delegate
					{
						base.Close();
					}));
					// Returning here keeps the direct Close call below from running a second time
					// on the worker thread after the invoked one.
					return;
				}
				// Reached only when this method already runs on the UI thread, so closing the form
				// directly is allowed.
				base.Close();
			}
		}
	}
}
