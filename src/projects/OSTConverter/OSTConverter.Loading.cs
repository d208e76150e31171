/*
 * Loads mailbox files with Aspose.Email into a folder tree and later fetches the messages of a
 * chosen folder, running the slow work on thread-pool threads behind a modal progress window.
 * BrowseButton_Click shows BrowseLoadDialog, copies back its source list and queues
 * LoadSourceFiles. LoadSourceFile opens one file, adds a root node named by its path and walks the
 * folders depth-first with getSubFolder. Each folder is recorded as a clsFolderList in the shared
 * folderList field, which is then stored on the file's FolderList. FillCategoryTree and
 * GetOSTMessages later find those entries by comparing stored FullPath strings with tree node
 * paths. Worker code touches controls only through Invoke, and LoadSourceFile needs
 * progressCallback to be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using MetroFramework;
using System.Linq;
using Aspose.Email;
using System.Threading;
using QuameDor;

using Aspose.Email.Storage.Pst;
using QuameDor.libs;
using System.Management.Automation.Runspaces;
using System.Management.Automation;
using System.Security;
using System.Reflection;
using Aspose.Email.Mapi;
using BrightIdeasSoftware;

namespace QuameDor.projects.OSTConverter
{
	public partial class OSTConverter : Form, SubformCallback
	{
		/// <summary>
		/// Reads one mailbox file and rebuilds its folder tree under a root node whose text is the
		/// file path. It runs on a worker thread, so tree and progress updates are marshalled
		/// through Invoke when needed. Nothing happens if the file is missing or no progress
		/// callback is set. A file that can't be opened is reported in a message box; errors on a
		/// folder are swallowed, so a folder that fails is left out of both the tree and the list.
		/// </summary>
		private void LoadSourceFile(sourceFileList sourceFilePath)
		{
            // Assigned inside the Invoke delegate. Invoke waits for the delegate to finish, so the
            // worker sees the new root node before it adds children to it.
            TreeNode nodeRootFolder = null;

            // Every later step reports through progressCallback, so the whole load is skipped when
            // no progress window is attached or the path does not exist.
            if (File.Exists(sourceFilePath.FilePath) & progressCallback is object)
			{
				// Shared by the delegates below and reassigned for each folder; it carries nothing
				// from one folder to the next.
				int imageIndex = 0;

				// Update progress form text with current file selection.
				try
				{
					// Controls may only be touched on the thread that created them. On a worker
					// thread the work is marshalled with Invoke; otherwise it runs directly.
					if (this.folderTreeView.InvokeRequired)
					{
						this.folderTreeView.Invoke(new MethodInvoker(() =>
						{
							this.progressCallback.SetText("Reading: " + sourceFilePath.FilePath);
							nodeRootFolder = this.folderTreeView.Nodes.Add(sourceFilePath.FilePath);
						}));
					}
					else
					{
						this.progressCallback.SetText("Reading: " + sourceFilePath.FilePath);
						nodeRootFolder = this.folderTreeView.Nodes.Add(sourceFilePath.FilePath);
					}
				}
				catch (Exception ex)
				{
				}

				try
				{
					this.makeTempFolder();
					// pff and the personalStorage field hold the same instance. The finally block
					// disposes it, so the field refers to a disposed storage once this method
					// returns.
					PersonalStorage pff = personalStorage = PersonalStorage.FromFile(sourceFilePath.FilePath);
					try
					{
						// A fresh list for each file. getSubFolder appends to this same field
						// while recursing, and the whole list is handed to the file entry after
						// the loop.
						folderList = new List<clsFolderList>();
						try
						{
                            // Only the root's direct children are handled here; deeper levels come
                            // from getSubFolder. As a result folderList ends in depth-first order,
                            // with each parent ahead of its children.
                            foreach (FolderInfo subFolderName in personalStorage.RootFolder.GetSubFolders())
							{
								// After an abort the remaining top-level folders are skipped, yet
								// the loop runs on and FolderList still receives the partial list.
								if (!this.progressCallback.IsAborting)
								{
									try
									{
										TreeNode treeNodeFolder = null;

										// Read once and used by whichever branch runs. A folder
										// named Inbox holding 12 items is shown as "Inbox  (12)",
										// and an empty folder keeps its bare name.
										int xiContentCount = subFolderName.ContentCount;

										if (folderTreeView.InvokeRequired)
										{
											this.folderTreeView.Invoke(new MethodInvoker(() =>
											{
												imageIndex = this.GetImageIndex(subFolderName.DisplayName, subFolderName.ContainerClass);
												// The key is the bare display name, but Text gets
												// the count suffix. FullPath is built from Text
												// below the root, whose text is the file path, so a
												// stored path looks like C:\m\a.ost\Inbox  (12).
												treeNodeFolder = nodeRootFolder.Nodes.Add(subFolderName.DisplayName, subFolderName.DisplayName, imageIndex, imageIndex);
												treeNodeFolder.Checked = true;
												//Display just child item count in recipient column
												if (xiContentCount != 0)
													treeNodeFolder.Text += "  (" + xiContentCount + ")";

												this.progressCallback.SetText("Reading: " + treeNodeFolder.Text);
											}));
										}
										else
										{
											imageIndex = this.GetImageIndex(subFolderName.DisplayName, subFolderName.ContainerClass);

											treeNodeFolder = nodeRootFolder.Nodes.Add(subFolderName.DisplayName, subFolderName.DisplayName, imageIndex, imageIndex);
											treeNodeFolder.Checked = true;
											if (treeNodeFolder != null)
											{
												//Display just child item count in recipient column
												if (xiContentCount != 0)
													treeNodeFolder.Text += "  (" + xiContentCount + ")";
											}

											this.progressCallback.SetText("Reading: " + treeNodeFolder.Text);
										}

										try
										{
											clsFolderList xcFolderList = new clsFolderList();
											xcFolderList.folderInfo = subFolderName;
											xcFolderList.TreeNode = treeNodeFolder;
											// FullPath is captured now, while the node is attached
											// to the tree. FillCategoryTree and GetOSTMessages match
											// on this exact string.
											xcFolderList.FullPath = treeNodeFolder.FullPath;

											// Added before the recursion, which keeps each parent
											// ahead of its children in the list.
											folderList.Add(xcFolderList);

											// Recurses through the folder's subtree; the
											// children's entries go into the same folderList
											// field.
											getSubFolder(personalStorage, subFolderName, treeNodeFolder);
										}

										catch (Exception ex)
										{
										}
									}
									catch (Exception ex)
									{
									}
								}
							}

							// Runs after an abort too, but not when an exception escapes the loop.
							// In that case the file entry keeps whatever FolderList it had before.
							sourceFilePath.FolderList = folderList;
						}
						catch (Exception ex)
						{
						}
					}
					finally
					{
						// Runs whether the walk finished, was aborted or threw.
						if (pff != null)
							pff.Dispose();
					}
				}
				catch (Exception ex)
				{
					// Errors opening the file land here. The message box is raised on the UI
					// thread, with ex captured by the delegate.
					if (this.folderTreeView.InvokeRequired)
						this.folderTreeView.Invoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
					else
						MessageBox.Show(ex.Message);
				}
			}
		}

		/// <summary>
		/// The first match wins. Exact, case-sensitive display names are tested first, then
		/// container class substrings. For example, a folder named Archive with class
		/// IPF.Appointment misses every name test before the appointment test, which matches and
		/// gives 3. ContainerClass is only read once the leading name tests fail, so a null class
		/// throws only for folders without one of those names.
		/// </summary>
		private int GetImageIndex(string DisplayName, string ContainerClass)
		{
			int imageIndex = 0;

			if (DisplayName == "Inbox" || DisplayName == "Postvak IN")
			{
				imageIndex = 5;
			}
			else if (DisplayName == "Task" || DisplayName == "Taken")
			{
				imageIndex = 12;
			}
			else if (DisplayName == "Calendar")
			{
				imageIndex = 3;
			}
			else if (DisplayName == "Contacts")
			{
				imageIndex = 8;
			}
			else if (DisplayName == "Drafts")
			{
				imageIndex = 2;
			}
			else if (DisplayName == "Outbox")
			{
				imageIndex = 10;
			}
			else if (DisplayName == "Sent Items")
			{
				imageIndex = 6;
			}
			else if (DisplayName == "Deleted Items" || ContainerClass.Contains("IPF.wastebasketstore") || ContainerClass.Contains("ipf.wastebasketstore"))
			{
				// Contains is case-sensitive, so only the two spellings given match; a class such
				// as IPF.WasteBasketStore, with other capitals, falls through to the later tests.
				imageIndex = 4;
			}
			else if (DisplayName == "Agenda" || ContainerClass.Contains("IPF.Appointment") || ContainerClass.Contains("ipf.appointment"))
			{
				imageIndex = 3;
			}
			else if (DisplayName == "Junk Email" || ContainerClass.Contains("IPF.junk") || ContainerClass.Contains("IPF.junkemail"))
			{
				imageIndex = 9;
			}
			else if (DisplayName == "Journal" || ContainerClass.Contains("IPF.Journal") || ContainerClass.Contains("ipf.journal"))
			{
				imageIndex = 7;
			}
			else if (DisplayName == "Inbox")
			{
				imageIndex = 0;
			}
			else if (DisplayName == "Notes" || DisplayName == "Notities" || DisplayName == "Sticky Notes" || ContainerClass.Contains("IPF.StickyNote") || ContainerClass.Contains("ipf.stickynote"))
			{
				imageIndex = 13;
			}
			else if (DisplayName == "Recoverable Items")
			{
				imageIndex = 0;
			}
			else if (DisplayName == "Top of Personal Folders")
			{
				imageIndex = 0;
			}
			else if (DisplayName == "Archive")
			{
				imageIndex = 0;
			}
			else
			{
				// Any folder not matched above gets index 0, the same index several named folders
				// receive.
				imageIndex = 0;
			}

			return imageIndex;
		}

		/// <summary>
		/// Walks a folder's subtree depth-first, adding nodes under the given tree node and
		/// appending entries to folderList. The abort flag is checked for each subfolder, so an
		/// abort stops new nodes without ending the loop early.
		/// </summary>
		private void getSubFolder(PersonalStorage xiPstFile, FolderInfo pstFolder, TreeNode xiTreeNodeFolder)
		{
			int imageIndex;

			try
			{
				/*************** code ***************/
				imageIndex = 10;
				// If reading the subfolders throws, the outer catch ends this level quietly, and
				// the subtree is left out.
				foreach (FolderInfo subFolderName in pstFolder.GetSubFolders())
				{
					if (!progressCallback.IsAborting)
					{
						try
						{
							//Createing child node of selected folder node
							TreeNode treeNodeFolderSub = null;
							// Stays 0 when ContentCount throws, which leaves the node without a
							// count suffix.
							int xiContentCount = 0;

							try
							{
								try
								{
									xiContentCount = subFolderName.ContentCount;
								}
								catch
								{
								}

								if (folderTreeView.InvokeRequired)
								{
									this.folderTreeView.Invoke(new MethodInvoker(() =>
									{
										try
										{
											// A null parent means no node is made here.
											// treeNodeFolderSub then stays null, reading its
											// FullPath below throws, and neither this folder's
											// entry nor its subtree is added.
											if (xiTreeNodeFolder != null)
											{
												imageIndex = GetImageIndex(subFolderName.DisplayName, subFolderName.ContainerClass);
												treeNodeFolderSub = xiTreeNodeFolder.Nodes.Add(subFolderName.DisplayName, subFolderName.DisplayName, imageIndex, imageIndex);
												//Display just child item count in recipient column
												if (treeNodeFolderSub != null && xiContentCount != 0)
													treeNodeFolderSub.Text += "  (" + xiContentCount.ToString() + ")";

												progressCallback.SetText("Reading: " + treeNodeFolderSub.Text);
											}
										}
										catch
										{
										}
									}));
								}
								else
								{
									try
									{
										if (xiTreeNodeFolder != null)
										{
											imageIndex = GetImageIndex(subFolderName.DisplayName, subFolderName.ContainerClass);
											treeNodeFolderSub = xiTreeNodeFolder.Nodes.Add(subFolderName.DisplayName, subFolderName.DisplayName, imageIndex, imageIndex);
											if (treeNodeFolderSub != null)
											{
												//Display just child item count in recipient column
												if (xiContentCount != 0)
													treeNodeFolderSub.Text += "  (" + xiContentCount.ToString() + ")";
											}

											progressCallback.SetText("Reading: " + treeNodeFolderSub.Text);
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

							try
							{
								clsFolderList xcFolderList = new clsFolderList();
								xcFolderList.folderInfo = subFolderName;
								xcFolderList.TreeNode = treeNodeFolderSub;
								// Captured while the node is attached. Like the top level, the
								// path includes each level's count suffix, for example
								// C:\m\a.ost\Inbox  (12)\Sub  (3).
								xcFolderList.FullPath = treeNodeFolderSub.FullPath;

								folderList.Add(xcFolderList);

								// Recursion depth follows folder depth. When run from a worker
								// thread, each level makes one Invoke call per subfolder.
								getSubFolder(xiPstFile, subFolderName, treeNodeFolderSub);
							}
							catch
							{
							}
						}
						catch
						{
						}
					}
				}
			}
			/*************** catch ***************/

			catch
			{
			}
		}

		/// <summary>
		/// Rebuilds one root node per loaded file and re-adds only the folders that match the
		/// filter. Any missing ancestors are created as plain path nodes. Each filter is the hidden
		/// id the callers pass with the tree whose list that branch fills. The first means any class
		/// that is not contact, appointment, journal, sticky note or task; the others select their
		/// class. Any other filter yields only the root nodes. Matches are appended to one list
		/// per kind, and this method never clears those lists.
		/// </summary>
		private void FillCategoryTree(string filter, TreeView treeView)
		{
			// Each loaded file adds one root node, titled with its path, even when none of its
			// folders match.
			foreach (sourceFileList xiSourceFile in sourceFileListData)
			{
				try
				{
					// These shared fields are overwritten for each file and keep the last file's
					// values when the method returns.
					currentSourcePath = xiSourceFile.FilePath;
					folderList = xiSourceFile.FolderList;

					TreeNode nodeRoot = treeView.Nodes.Add(currentSourcePath); // add root node

					// Splitting on backslash assumes the stored FullPath strings used it as the
					// separator when they were captured.
					char sep = '\\';
					if (folderList is object)
					{
						foreach (clsFolderList mm in folderList)
						{
							try
							{
								// Class tests here lower-case both sides, so any capitalisation of
								// the class text matches, unlike in GetImageIndex.
								if (filter == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54112))
								{
									string currPath = "";
									TreeNode currNode = null;
									string xxPath = mm.FullPath;

									if (xxPath is object)
									{
										if (!mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Contact".ToLower()))
										{
											if (!mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Appointment".ToLower()))
											{
												if (!mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Journal".ToLower()))
												{
													if (!mm.folderInfo.ContainerClass.ToLower().Contains("IPF.StickyNote".ToLower()))
													{
														if (!mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Task".ToLower()))
														{


															try
															{
																// newData aliases mm, so the TreeNode change below
																// updates the entry held in the file's FolderList.
																clsFolderList newData = mm;
																newData.FullPath = xxPath;

																// Worked example: C:\m\a.ost\Inbox  (12)\Sub becomes
																// \Inbox  (12)\Sub. The split yields an empty first
																// piece, which is skipped, and then the keys Inbox
																// (12)\ and Inbox  (12)\Sub\ are looked up in turn.
																xxPath = xxPath.Replace(currentSourcePath, ""); // remove root dir info

																//Split path
																foreach (string s in xxPath.Split(sep))
																{
																	try
																	{
																		if (s != "")
																		{
																			// Each key is the cumulative path, so equal folder
																			// names under different parents get distinct keys.
																			// Find searches the whole root subtree for that key.
																			try
																			{
																				//add path to current
																				currPath = currPath + s.ToString() + sep;

																				// get the icon index
																				// you need this for 'normal' icon and highlighted (selected) one
																				int imageIndex = GetImageIndex(s, mm.folderInfo.ContainerClass);
																				// search for the node
																				TreeNode[] found = nodeRoot.Nodes.Find(currPath, true);
																				// if you don't find anything in results collection (Length is 0) - add it
																				if (found.Length == 0)
																				{
																					// currNode is still null only while no segment has
																					// been found or created yet, so that first node goes
																					// under the root and later ones go under the node
																					// before them.
																					if (currNode == null)
																					{
																						currNode = nodeRoot.Nodes.Add(currPath, s, imageIndex, imageIndex);
																						currNode.Checked = true;

																						// The new node's text is the segment and the root's
																						// text is the file path, so when separators agree
																						// the leaf's FullPath equals the path captured at
																						// load time, and the entry's TreeNode moves to this
																						// node. A leaf that already existed is found
																						// instead, and the entry keeps its previous node.
																						if (newData.TreeNode.FullPath == currNode.FullPath)
																						{
																							newData.TreeNode = currNode;
																						}
																					}
																					else
																					{
																						currNode = currNode.Nodes.Add(currPath, s, imageIndex, imageIndex);
																						currNode.Checked = true;

																						if (newData.TreeNode.FullPath == currNode.FullPath)
																						{
																							newData.TreeNode = currNode;
																						}
																					}
																				}
																				else
																					// if found - let it be your current node
																					currNode = found[0];
																			}

																			catch
																			{
																			}
																		}
																	}
																	catch
																	{
																	}
																}
																// Added even if some of the segments failed.
																mailFolderList.Add(newData);
															}
															catch
															{
															}
														}
													}
												}
											}
										}
									}
								}
								else if (filter == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47970))
								{
									string currPath = "";
									TreeNode currNode = null;
									string xxPath = mm.FullPath;
									if (xxPath is object)
									{
										try
										{
											// Contains matches the class text anywhere, so a
											// longer class that includes it is picked up as well.
											if (mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Contact".ToLower()))
											{
												try
												{
													clsFolderList newData = mm;
													newData.FullPath = xxPath;

													xxPath = xxPath.Replace(currentSourcePath, ""); // remove root dir info
																								 //Split path
													foreach (string s in xxPath.Split(sep))
													{
														if (s != "")
														{
															try
															{
																//add path to current
																currPath = currPath + s.ToString() + sep;

																// A segment still carries its count suffix, so a
																// name such as Contacts  (40) misses the exact-name
																// tests. Icons come from the leaf folder's class,
																// which every new ancestor node on this path also
																// uses.
																int imageIndex = GetImageIndex(s, mm.folderInfo.ContainerClass);
																TreeNode[] found = nodeRoot.Nodes.Find(currPath, true);
																if (found.Length == 0)
																{
																	if (currNode == null)
																	{
																		currNode = nodeRoot.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																	else
																	{
																		currNode = currNode.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																}
																else
																	currNode = found[0];
															}
															catch
															{
															}
														}
													}
													contactsFolderList.Add(newData);
												}
												catch
												{
												}
											}
										}
										catch
										{
										}
									}
								}
								else if (filter == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47660))
								{
									string currPath = "";
									TreeNode currNode = null;
									string xxPath = mm.FullPath;
									if (xxPath is object)
									{
										try
										{
											if (mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Appointment".ToLower()))
											{
												try
												{
													clsFolderList newData = mm;
													newData.FullPath = xxPath;

													xxPath = xxPath.Replace(currentSourcePath, ""); // remove root dir info
																								 //Split path
													foreach (string s in xxPath.Split(sep))
													{
														if (s != "")
														{
															try
															{
																//add path to current
																currPath = currPath + s.ToString() + sep;

																int imageIndex = GetImageIndex(s, mm.folderInfo.ContainerClass);
																TreeNode[] found = nodeRoot.Nodes.Find(currPath, true);
																if (found.Length == 0)
																{
																	if (currNode == null)
																	{
																		currNode = nodeRoot.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																	else
																	{
																		currNode = currNode.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																}
																else
																	currNode = found[0];
															}
															catch
															{
															}
														}
													}
													// Appointment folders never reach mailFolderList,
													// because the first filter excludes the same class
													// text.
													calendarFolderList.Add(newData);
												}
												catch
												{
												}
											}
										}
										catch
										{
										}
									}
								}
								else if (filter == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(54098))
								{
									string currPath = "";
									TreeNode currNode = null;
									string xxPath = mm.FullPath;
									if (xxPath is object)
									{
										try
										{
											if (mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Journal".ToLower()))
											{
												try
												{
													clsFolderList newData = mm;
													newData.FullPath = xxPath;

													xxPath = xxPath.Replace(currentSourcePath, ""); // remove root dir info
																								 //Split path
													foreach (string s in xxPath.Split(sep))
													{
														if (s != "")
														{
															try
															{
																//add path to current
																currPath = currPath + s.ToString() + sep;

																int imageIndex = GetImageIndex(s, mm.folderInfo.ContainerClass);
																TreeNode[] found = nodeRoot.Nodes.Find(currPath, true);
																if (found.Length == 0)
																{
																	if (currNode == null)
																	{
																		currNode = nodeRoot.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																	else
																	{
																		currNode = currNode.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																}
																else
																	currNode = found[0];
															}
															catch
															{
															}
														}
													}
													journalFolderList.Add(newData);
												}
												catch
												{
												}
											}
										}
										catch
										{
										}
									}
								}
								else if (filter == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47838))
								{
									string currPath = "";
									TreeNode currNode = null;
									string xxPath = mm.FullPath;
									if (xxPath is object)
									{
										try
										{
											if (mm.folderInfo.ContainerClass.ToLower().Contains("IPF.StickyNote".ToLower()))
											{
												try
												{
													clsFolderList newData = mm;
													newData.FullPath = xxPath;

													xxPath = xxPath.Replace(currentSourcePath, ""); // remove root dir info
																								 //Split path
													foreach (string s in xxPath.Split(sep))
													{
														try
														{
															if (s != "")
															{
																//add path to current
																currPath = currPath + s.ToString() + sep;

																int imageIndex = GetImageIndex(s, mm.folderInfo.ContainerClass);
																TreeNode[] found = nodeRoot.Nodes.Find(currPath, true);
																if (found.Length == 0)
																{
																	if (currNode == null)
																	{
																		currNode = nodeRoot.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																	else
																	{
																		currNode = currNode.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																}
																else
																	currNode = found[0];
															}
														}
														catch
														{
														}
													}
													notesFolderList.Add(newData);
												}
												catch
												{
												}
											}
										}
										catch
										{
										}
									}
								}
								else if (filter == yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(47760))
								{
									string currPath = "";
									TreeNode currNode = null;
									string xxPath = mm.FullPath;
									if (xxPath is object)
									{
										try
										{
											// Task folders land here and are kept out of the first
											// filter by its last class test.
											if (mm.folderInfo.ContainerClass.ToLower().Contains("IPF.Task".ToLower()))
											{
												try
												{
													clsFolderList newData = mm;
													newData.FullPath = xxPath;

													xxPath = xxPath.Replace(currentSourcePath, ""); // remove root dir info
																								 //Split path
													foreach (string s in xxPath.Split(sep))
													{
														if (s != "")
														{
															try
															{
																//add path to current
																currPath = currPath + s.ToString() + sep;

																int imageIndex = GetImageIndex(s, mm.folderInfo.ContainerClass);
																TreeNode[] found = nodeRoot.Nodes.Find(currPath, true);
																if (found.Length == 0)
																{
																	if (currNode == null)
																	{
																		currNode = nodeRoot.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																	else
																	{
																		currNode = currNode.Nodes.Add(currPath, s, imageIndex, imageIndex);
																		currNode.Checked = true;

																		if (newData.TreeNode.FullPath == currNode.FullPath)
																		{
																			newData.TreeNode = currNode;
																		}
																	}
																}
																else
																	currNode = found[0];
															}
															catch
															{
															}
														}
													}
													tasksFolderList.Add(newData);
												}
												catch
												{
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

						// Runs once per file. An error for one file skips the rest of that file
						// but not the files after it.
						treeView.ExpandAll();
					}
				}
				catch
				{
				}
			}
		}

		private void BrowseButton_Click(object sender, EventArgs e)
		{
            // The dialog works on the shared source list. Its FormClosed handler copies the list
            // and cancel flag back and refreshes the counts before ShowDialog returns.
            var obj = new BrowseLoadDialog();
            obj.sourceFileListData = this.sourceFileListData;
			obj.StartPosition = FormStartPosition.CenterScreen;
			obj.FormClosed += (object closedSender, FormClosedEventArgs closedArgs) =>
			{
				sourceFileListData = obj.sourceFileListData;
				cancelFlag = obj.CancelProcess;

				this.checkForSuccessFailureTotalCount();
				this.makeRecipientAndAttachmentTreeData();
			};
			obj.ShowDialog();
			obj.Dispose();

			// Created once, as SPD under the system temp folder, and reused by later clicks.
			if (string.IsNullOrEmpty(tempPath))
			{
				tempPath = Path.Combine(Path.GetTempPath(), "SPD");
				Directory.CreateDirectory(tempPath);
			}

			// cancelFlag was set by the FormClosed handler while ShowDialog ran above.
			if (cancelFlag == false)
			{
				folderList = new List<clsFolderList>();
				this.folderTreeView.Nodes.Clear();

				var form = new ProgressWindow();
				form.Text = "Browse and load...";
				// The progress form is passed as the work item's state. ShowDialog keeps this
				// handler waiting until that form closes, while the load runs on a pool thread.
				System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(LoadSourceFiles), form);
				form.ShowDialog();
				form.Dispose();
			}
		}

		/// <summary>
		/// Finds the stored entry whose FullPath equals the clicked node's, searching file by file,
		/// and then loads that folder's messages on a pool thread behind a progress window. A node
		/// from a category tree can match too, because its FullPath text is built from the same
		/// segments.
		/// </summary>
		private void GetOSTMessages(TreeNode selectedFolderNode)
		{
			try
			{
				if (object.ReferenceEquals(selectedFolderNode, null) == false)
				{
					string Fpath = "";
					Fpath = selectedFolderNode.FullPath;

					// Cleared first, so a click with no matching entry loads nothing.
					this.selectedFolder = null;

					try
					{
						foreach (sourceFileList xiSrcFile in sourceFileListData)
						{
							currentSourcePath = xiSrcFile.FilePath;
							folderList = xiSrcFile.FolderList;
							// Ends up holding the path for the matching file, or for the last file
							// when nothing matches.
							selectedFolderPath = Fpath.Replace(currentSourcePath, "");

							if (folderList is object)
							{
								foreach (clsFolderList xiFolderList in folderList)
								{
									// An exact string compare, count suffixes included; the first
									// matching entry wins.
									if (xiFolderList.FullPath == selectedFolderNode.FullPath)
									{
										this.selectedFolder = xiFolderList;
										break;
									}
								}

								// Stops the outer loop too, so later files are not searched.
								if (this.selectedFolder is object)
									break;
							}
						}
					}
					catch
					{
					}

					if (this.selectedFolder is object)
					{
						this.messageListView.ClearObjects(); //Remove the old listing display
						this.selectedFolderClass = this.selectedFolder.folderInfo.ContainerClass;

						/************ initialization and declarations ************/
						this.tempMessageHeaderList = new List<clsMessageHeader>();
						// New lists are made for each folder opened, so headers from the previous
						// folder are not carried over.
						this.mapiMessages = new List<MapiMessage>();
						/************ code ************/
						this.selectedFolder.MessageHeaderList = null;

						if (this.selectedFolder.MessageHeaderList is null)
						{
							// Execute process to retrieve data.
							var form = new ProgressWindow();
							form.Text = "Retrieving messages in \r" + this.selectedFolder.folderInfo.DisplayName;
							// The worker reads selectedFolder, so that field must be set before this
							// call is queued.
							System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(receiverOutlookFolderItemData), form);
							form.ShowDialog();
							form.Dispose();
						}
						else
						{
							this.naviBar.Enabled = false;
							this.messageListView.AddObjects(this.selectedFolder.MessageHeaderList);
							this.naviBar.Enabled = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors outside the inner search show their message; errors during the search are
				// swallowed.
				MessageBox.Show(ex.Message.ToString());
			}
		}

		private void receiverOutlookFolderItemData(object status)
		{
			// The state object must implement IProgressCallback; otherwise the field is null and
			// the IsAborting check below throws.
			progressCallback = status as IProgressCallback;

			// Navigation and the folder tree stay disabled while ExtractOST runs and are
			// re-enabled below.
			if (folderTreeView.InvokeRequired)
			{
				folderTreeView.Invoke(new MethodInvoker(DisableNavigation));
			}
			else
			{
				naviBar.Enabled = false;
				folderTreeView.Enabled = false;
			}

			Thread.Sleep(500);

			// An abort before this point skips extraction, but navigation is still re-enabled and
			// End is still called.
			if (!progressCallback.IsAborting)
			{
				ExtractOST(selectedFolder);
			}

			if (folderTreeView.InvokeRequired)
			{
				folderTreeView.Invoke(new MethodInvoker(EnableNavigation));
			}
			else
			{
				naviBar.Enabled = true;
				folderTreeView.Enabled = true;
			}

			progressCallback.End();
			// The field is cleared after End, so LoadSourceFile does nothing until a new progress
			// window is assigned.
			progressCallback = null;
		}
	}
}
