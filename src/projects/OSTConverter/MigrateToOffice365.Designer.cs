using System;
using System.ComponentModel;
using System.IO;
using BrightIdeasSoftware;
using System.Drawing;
using MetroFramework;
using Aspose.Email.Mapi;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Exchange.WebServices.Data;
using System.Linq;

namespace QuameDor.projects.OSTConverter
{
	public class MigrateToOffice365 : Form
	{
		private string softwareAs;
		private Product product;
		private List<clsFolderList> folderList;
		private bool cancelRequested;
		private string defaultUserName;
		private string userType;
		private EWS_Mapping mappingForm;
		private string tempFolderPath;
		private Aspose.Email.Storage.Pst.PersonalStorage pstFile;
		private Aspose.Email.Storage.Pst.PersonalStorage secondPstFile;
		private Folder folder;
		private Aspose.Email.Storage.Pst.FolderInfo currentFolderInfo;
		private string targetMailbox;
		private TreeView treeView1;
		private List<TreeNode> allTreeNode1;
		private List<sourceFileList> sourceFiles;
		private List<string> mailBoxes;
		private Folder contactsFolder;
		private Folder calendarFolder;
		private bool connectingThread;
		private string folderName1;
		private string currentFilePath;
		private List<savingLogProgress> savingLogList;
		private savingLogProgress currentProgress;
		private ExchangeService destinationService;
		private Aspose.Email.Clients.Exchange.WebService.IEWSClient destinationClient;
		private System.ComponentModel.IContainer components;
		private FastObjectListView fastObjectListView;
		private OLVColumn olvColumnMailbox;
		private OLVColumn olvColumnFileName;
		private OLVColumn olvColumnStatus;
		private FastObjectListView fastObjectListView1;
		private OLVColumn olvColumnMailboxName;
		private OLVColumn olvColumnSavedItems;
		private OLVColumn olvColumnTotalItems;
		private Button btnCancel;
		private Button btnImport;
		private Label lblStatus;
		private MetroFramework.Controls.MetroProgressBar prgOperation;
		private Panel pnlContainer;
		private Panel pnlBottom;
		private Panel pnlTop;
		private Button btnColMapping;
		private Label lblMapping;
		private PictureBox pictureBox1;
		private MetroFramework.Controls.MetroTabControl metroTabControl2;
		private MetroFramework.Controls.MetroTabPage metroTabPage1;
		public string SoftwareAs
		{
			get
			{
				return softwareAs;
			}
			set
			{
				softwareAs = value;
			}
		}

		public Product pd
		{
			get
			{
				return product;
			}
			set
			{
				product = value;
			}
		}

		public List<clsFolderList> FolderList
		{
			get
			{
				return folderList;
			}
			set
			{
				folderList = value;
			}
		}

		public string defaultusername
		{
			get
			{
				return defaultUserName;
			}
			set
			{
				defaultUserName = value;
			}
		}

		public string usertype
		{
			get
			{
				return userType;
			}
			set
			{
				userType = value;
			}
		}

		public string tempPath
		{
			get
			{
				return tempFolderPath;
			}
			set
			{
				tempFolderPath = value;
			}
		}

		public TreeView treeView
		{
			get
			{
				return treeView1;
			}
			set
			{
				treeView1 = value;
			}
		}

		public List<sourceFileList> sourceFileListData
		{
			get
			{
				return sourceFiles;
			}
			set
			{
				sourceFiles = value;
			}
		}

		public List<string> MailBoxList
		{
			get
			{
				return mailBoxes;
			}
			set
			{
				mailBoxes = value;
			}
		}

		public bool connecting_thread
		{
			get
			{
				return connectingThread;
			}
			set
			{
				connectingThread = value;
			}
		}

		public ExchangeService destination_exchange_client_ews
		{
			get
			{
				return destinationService;
			}
			set
			{
				destinationService = value;
			}
		}

		public Aspose.Email.Clients.Exchange.WebService.IEWSClient destination_exchange_client
		{
			get
			{
				return destinationClient;
			}
			set
			{
				destinationClient = value;
			}
		}

		public MigrateToOffice365()
		{
			targetMailbox = "";
			allTreeNode1 = new List<TreeNode>();
			currentFilePath = "";
			folderName1 = "";
			InitializeComponent();
			// Gdi32 is Windows only: elsewhere (Mono) the panel keeps its square corners, as in the main window.
			try { pnlContainer.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, pnlContainer.Width, pnlContainer.Height, 4, 4)); } catch { }
		}

		[System.Runtime.InteropServices.DllImport("Gdi32.dll")]
		private static extern IntPtr CreateRoundRectRgn(int left, int top, int right, int bottom, int widthEllipse, int heightEllipse);

		private void MigrateToOffice365_Load(object sender, System.EventArgs e)
		{
			try
			{
				foreach (sourceFileList sourceFileList in sourceFileListData)
				{
					if (string.IsNullOrEmpty(sourceFileList.Mailbox))
					{
						try
						{
							sourceFileList.Status = LanguageTxt.GetText(52404);
							bool mailboxFound = false;
							string fileUser = sourceFileList.FileName;
							string[] fileParts = fileUser.Split(new char[]
							{
								'@'
							});
							if (fileParts.Count<string>() > 1)
							{
								fileUser = fileParts[0];
							}
							foreach (string mailbox in MailBoxList)
							{
								try
								{
									string mailboxUser = "";
									string[] mailboxParts = mailbox.Split(new char[]
									{
										'@'
									});
									if (mailboxParts.Count<string>() > 1)
									{
										mailboxUser = mailboxParts[0];
									}
									if (fileUser.ToLower() == mailboxUser.ToLower())
									{
										mailboxFound = true;
										sourceFileList.Mailbox = mailbox;
										break;
									}
								}
								catch
								{
								}
							}
							if (!mailboxFound)
							{
								sourceFileList.Mailbox = defaultusername;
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
			fastObjectListView.AddObjects(sourceFileListData);
			metroTabControl2.SelectedTab = metroTabPage1;
			foreach (TreeNode treeNode1 in treeView.Nodes)
			{
				BuildTreeNodeList(allTreeNode1, treeNode1);
			}
		}

		public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
		{
			foreach (TreeNode treeNode in Node.Nodes)
			{
				Nodes.Add(treeNode);
				BuildTreeNodeList(Nodes, treeNode);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if (btnCancel.Text == LanguageTxt.GetText(3272))
			{
				cancelRequested = true;
			}
			else
			{
				Close();
			}
		}

		public sourceFileList getSourceFileNode(string filepath)
		{
			sourceFileList result = new sourceFileList();
			foreach (sourceFileList sourceFileList in sourceFileListData)
			{
				try
				{
					if (sourceFileList.FilePath == filepath)
					{
						result = sourceFileList;
						break;
					}
				}
				catch
				{
				}
			}
			return result;
		}

		public void ChangeMappingField(string source, string destination)
		{
			if (MailBoxList.Count > 0)
			{
				foreach (sourceFileList sourceFileList in sourceFileListData)
				{
					if (sourceFileList.FilePath == source)
					{
						sourceFileList.Mailbox = destination;
						fastObjectListView.RefreshObject(sourceFileList);
					}
				}
			}
		}

		public void ColumnMapping()
		{
			if (fastObjectListView.Items.Count > 0)
			{
				if (fastObjectListView.SelectedItem == null)
				{
					fastObjectListView.Items[0].Selected = true;
					fastObjectListView.Select();
				}
				if (fastObjectListView.SelectedItem != null)
				{
					string filePath = ((sourceFileList)fastObjectListView.SelectedObject).FilePath;
					string mailbox = ((sourceFileList)fastObjectListView.SelectedObject).Mailbox;
					if (filePath != "" && MailBoxList.Count > 0 && mappingForm == null)
					{
						getSourceFileNode(filePath);
						mappingForm = new EWS_Mapping();
						mappingForm.Owner = this;
						mappingForm.CurrentPSTFile = filePath;
						mappingForm.OutlookMappingText = mailbox;
						mappingForm.MailBoxList = MailBoxList;
						mappingForm.destination_exchange_client_ews = destination_exchange_client_ews;
						mappingForm.destination_exchange_client = destination_exchange_client;
						mappingForm.StartPosition = FormStartPosition.CenterParent;
						mappingForm.FormClosed += new FormClosedEventHandler(mappingForm_FormClosed);
						using (mappingForm)
						{
							mappingForm.ShowDialog();
						}
					}
				}
			}
		}

		private void fastObjectListView_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(Keys.Return))
			{
				ColumnMapping();
			}
		}

		private void fastObjectListView_Click(object sender, System.EventArgs e)
		{
			ColumnMapping();
		}

		private bool IsBetween(DateTime value, DateTime start, DateTime end)
		{
			return start < value && value < end;
		}

		private bool IsFolderChecked(string fullPath)
		{
			bool result = false;
			foreach (TreeNode treeNode in allTreeNode1)
			{
				if (treeNode.FullPath == fullPath)
				{
					bool @checked = treeNode.Checked;
					if (@checked)
					{
						result = true;
						break;
					}
					result = false;
					break;
				}
			}
			return result;
		}

		private void bwrkCopyData_DoWork(object sender, DoWorkEventArgs e)
		{
			bool invokeRequired = btnImport.InvokeRequired;
			if (invokeRequired)
			{
				btnImport.Invoke(new MethodInvoker(DisableInputs));
			}
			else
			{
				pnlTop.Enabled = false;
				btnCancel.Text = LanguageTxt.GetText(3272);
			}
			cancelRequested = false;
			if (sourceFileListData.Count > 0)
			{
				try
				{
					using (List<sourceFileList>.Enumerator enumerator = sourceFileListData.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							sourceFileList sourceFileList = enumerator.Current;
							if (!cancelRequested)
							{
								targetMailbox = sourceFileList.Mailbox;
								currentFilePath = sourceFileList.FilePath;
								FolderList = sourceFileList.FolderList;
								folderName1 = Path.GetFileNameWithoutExtension(currentFilePath);
								if (FolderList != null)
								{
									bool invokeRequired2 = btnImport.InvokeRequired;
									if (invokeRequired2)
									{
										btnImport.Invoke(new MethodInvoker(delegate
										{
											btnImport.Enabled = false;
											sourceFileList.Status = LanguageTxt.GetText(52422);
											fastObjectListView.RefreshObject(sourceFileList);
										}));
									}
									else
									{
										btnImport.Enabled = false;
										sourceFileList.Status = LanguageTxt.GetText(52422);
										fastObjectListView.RefreshObject(sourceFileList);
									}
									try
									{
										Aspose.Email.Storage.Pst.PersonalStorage personalStorage2 = pstFile = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(currentFilePath);
										try
										{
											foreach (clsFolderList clsFolderList in FolderList)
											{
												if (IsFolderChecked(clsFolderList.TreeNode.FullPath) && !cancelRequested)
												{
													Aspose.Email.Storage.Pst.FolderInfo folderInfo = pstFile.GetFolderById(clsFolderList.folderInfo.EntryId);
													string targetPath = folderName1 + LanguageTxt.GetText(47628) + folderInfo.RetrieveFullPath().ToString();
													targetPath = targetPath.Replace(LanguageTxt.GetText(52440), "");
													targetPath = targetPath.Replace(LanguageTxt.GetText(52440), "");
													folder = GetTargetFolder(targetPath, folderInfo.ContainerClass);
													try
													{
														int contentCount = folderInfo.ContentCount;
														bool invokeRequired3 = btnImport.InvokeRequired;
														if (invokeRequired3)
														{
															btnImport.Invoke(new MethodInvoker(delegate
															{
																currentProgress = new savingLogProgress();
																currentProgress.mailbox_name = folderName1;
																currentProgress.folder_path = folderInfo.RetrieveFullPath().ToString();
																currentProgress.loaded_message_count = contentCount;
																currentProgress.saved_message_count = 0L;
																lblStatus.Text = LanguageTxt.GetText(53188);
															}));
														}
														else
														{
															currentProgress = new savingLogProgress();
															currentProgress.mailbox_name = folderName1;
															currentProgress.folder_path = folderInfo.RetrieveFullPath().ToString();
															currentProgress.loaded_message_count = contentCount;
															currentProgress.saved_message_count = 0L;
															lblStatus.Text = LanguageTxt.GetText(53188);
														}
														IEnumerable<Aspose.Email.Storage.Pst.MessageInfo> messages = folderInfo.EnumerateMessages();
														bool invokeRequired4 = btnImport.InvokeRequired;
														if (invokeRequired4)
														{
															btnImport.Invoke(new MethodInvoker(delegate
															{
																prgOperation.Maximum = contentCount + 1;
																if (currentProgress != null)
																{
																	fastObjectListView1.AddObject(currentProgress);
																	fastObjectListView1.RefreshObject(currentProgress);
																	fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
																}
															}));
														}
														else
														{
															prgOperation.Maximum = contentCount + 1;
															if (currentProgress != null)
															{
																fastObjectListView1.AddObject(currentProgress);
																fastObjectListView1.RefreshObject(currentProgress);
																fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
															}
														}
														if (contentCount > 0)
														{
															int i = 0;
															using (IEnumerator<Aspose.Email.Storage.Pst.MessageInfo> enumerator2 = messages.GetEnumerator())
															{
																while (enumerator2.MoveNext())
																{
																	Aspose.Email.Storage.Pst.MessageInfo message2 = enumerator2.Current;

																	if (SoftwareAs == LanguageTxt.GetText(8514) && i > 30 || cancelRequested)
																	{
																		break;
																	}
																	try
																	{
																		MapiMessage mapiMessage = pstFile.ExtractMessage(message2);

																		if (!mapiMessage.MessageClass.ToLower().Contains(LanguageTxt.GetText(47778)))
																		{
																			SaveItem(mapiMessage.MessageClass, mapiMessage);
																		}
																		int num = i;
																		i = num + 1;
																		currentProgress.saved_message_count = i;
																		bool invokeRequired6 = btnImport.InvokeRequired;
																		if (invokeRequired6)
																		{
																			btnImport.Invoke(new MethodInvoker(delegate
																			{
																				prgOperation.Value = i;
																				if (mapiMessage.Subject != null)
																				{
																					lblStatus.Text = LanguageTxt.GetText(48774) + i.ToString() + LanguageTxt.GetText(14880) + contentCount.ToString() + LanguageTxt.GetText(48808) + mapiMessage.Subject.ToString() + LanguageTxt.GetText(48766);
																				}
																				if (currentProgress != null)
																				{
																					fastObjectListView1.RefreshObject(currentProgress);
																				}
																			}));
																		}
																		else
																		{
																			if (mapiMessage.Subject != null)
																			{
																				lblStatus.Text = LanguageTxt.GetText(48774) + i.ToString() + LanguageTxt.GetText(14880) + contentCount.ToString() + LanguageTxt.GetText(48808) + mapiMessage.Subject.ToString() + LanguageTxt.GetText(48766);
																			}
																			if (currentProgress != null)
																			{
																				fastObjectListView1.RefreshObject(currentProgress);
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
													catch
													{
													}
												}
											}
										}
										finally
										{
											if (personalStorage2 != null)
											{
												personalStorage2.Dispose();
											}
										}
									}
									catch
									{
									}
								}
							}
							bool invokeRequired7 = btnImport.InvokeRequired;
							if (invokeRequired7)
							{
								btnImport.Invoke(new MethodInvoker(delegate
								{
									bool isCancellationPending = cancelRequested;
									if (isCancellationPending)
									{
										sourceFileList.Status = LanguageTxt.GetText(3272);
									}
									else
									{
										sourceFileList.Status = LanguageTxt.GetText(52512);
									}
									fastObjectListView.RefreshObject(sourceFileList);
								}));
							}
							else
							{
								bool isCancellationPending2 = cancelRequested;
								if (isCancellationPending2)
								{
									sourceFileList.Status = LanguageTxt.GetText(3272);
								}
								else
								{
									sourceFileList.Status = LanguageTxt.GetText(52512);
								}
								fastObjectListView.RefreshObject(sourceFileList);
							}
						}
					}
					bool invokeRequired5 = btnImport.InvokeRequired;
					if (invokeRequired5)
					{
						btnImport.Invoke(new MethodInvoker(ResetControls));
					}
					else
					{
						btnImport.Enabled = true;
						prgOperation.Value = 0;
						btnImport.Text = LanguageTxt.GetText(52512);
						lblStatus.Text = LanguageTxt.GetText(53250);
					}
				}
				catch
				{
				}
			}
			bool invokeRequired8 = btnImport.InvokeRequired;
			if (invokeRequired8)
			{
				btnImport.Invoke(new MethodInvoker(EnableInputs));
			}
			else
			{
				btnCancel.Text = LanguageTxt.GetText(11904);
				pnlTop.Enabled = true;
			}
		}

		private Folder GetOrCreateFolder(string path, string folderClass)
		{
			try
			{
				bool isContactsPath = false;
				bool isCalendarPath = false;
				string[] segments = path.Split(new string[]
				{
					LanguageTxt.GetText(47628), Path.DirectorySeparatorChar.ToString(), "\\"
				}, StringSplitOptions.None);
				if (folderClass == LanguageTxt.GetText(47634) || folderClass == LanguageTxt.GetText(47660))
				{
					folderClass = LanguageTxt.GetText(47706);
				}
				else
				{
					if (folderClass == LanguageTxt.GetText(47740) || folderClass == LanguageTxt.GetText(47760))
					{
						folderClass = LanguageTxt.GetText(47798);
					}
					else
					{
						if (folderClass == LanguageTxt.GetText(47826) || folderClass == LanguageTxt.GetText(47838))
						{
							folderClass = LanguageTxt.GetText(47850);
						}
						else
						{
							if (folderClass == LanguageTxt.GetText(47870) || folderClass == LanguageTxt.GetText(47884))
							{
								folderClass = LanguageTxt.GetText(47920);
							}
							else
							{
								if (folderClass == LanguageTxt.GetText(47952) || folderClass == LanguageTxt.GetText(47970))
								{
									folderClass = LanguageTxt.GetText(47988);
								}
							}
						}
					}
				}
				if (path.ToLower().Contains(LanguageTxt.GetText(47970)))
				{
					isContactsPath = true;
				}
				else
				{
					if (path.ToLower().Contains(LanguageTxt.GetText(47660)))
					{
						isCalendarPath = true;
					}
				}
				Folder targetFolder = null;
				FolderId folderId;
				if (!string.IsNullOrEmpty(targetMailbox))
				{
					folderId = new FolderId(WellKnownFolderName.MsgFolderRoot, targetMailbox);
				}
				else
				{
					targetFolder = Microsoft.Exchange.WebServices.Data.Folder.Bind(destination_exchange_client_ews, WellKnownFolderName.MsgFolderRoot);
					folderId = targetFolder.Id;
				}
				for (int i = 0; i < segments.Length; i++)
				{
					string segment = segments[i];
					if (!string.IsNullOrEmpty(segment) && destination_exchange_client_ews != null)
					{
						try
						{
							FindFoldersResults findFoldersResults = destination_exchange_client_ews.FindFolders(folderId, new FolderView(int.MaxValue));
							bool found = false;
							foreach (Folder folder in findFoldersResults)
							{
								if (isContactsPath)
								{
									if (folder.FolderClass == LanguageTxt.GetText(47988))
									{
										contactsFolder = folder;
									}
								}
								else
								{
									if (isCalendarPath && folder.FolderClass == LanguageTxt.GetText(47706))
									{
										calendarFolder = folder;
									}
								}
								if (folder.DisplayName == segment)
								{
									found = true;
									targetFolder = folder;
									folderId = folder.Id;
								}
							}
							if (!found)
							{
								string leafClass = folderClass;
								if (folderClass == "" || i < segments.Length - 1)
								{
									if (segment == LanguageTxt.GetText(3420))
									{
										folderClass = LanguageTxt.GetText(48054);
									}
									else
									{
										if (segment == LanguageTxt.GetText(47500))
										{
											folderClass = LanguageTxt.GetText(47988);
										}
										else
										{
											if (segment == LanguageTxt.GetText(47480))
											{
												folderClass = LanguageTxt.GetText(47706);
											}
											else
											{
												if (segment == LanguageTxt.GetText(47520))
												{
													folderClass = LanguageTxt.GetText(47798);
												}
												else
												{
													if (segment == LanguageTxt.GetText(47870))
													{
														folderClass = LanguageTxt.GetText(47920);
													}
													else
													{
														if (segment == LanguageTxt.GetText(48074))
														{
															folderClass = LanguageTxt.GetText(47850);
														}
														else
														{
															folderClass = LanguageTxt.GetText(48054);
														}
													}
												}
											}
										}
									}
								}
								Folder newFolder = new Folder(destination_exchange_client_ews)
								{
									DisplayName = segment,
									FolderClass = folderClass
								};
								folderClass = leafClass;
								newFolder.Save(folderId);
								targetFolder = newFolder;
								folderId = newFolder.Id;
							}
						}
						catch (Exception ex)
						{
							MessageBox.Show(ex.Message);
						}
					}
				}
				return targetFolder;
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message);
				return null;
			}
		}

		private Folder GetTargetFolder(string path, string folderClass)
		{
			Folder result;
			try
			{
				result = GetOrCreateFolder(path, folderClass);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				result = Microsoft.Exchange.WebServices.Data.Folder.Bind(destination_exchange_client_ews, WellKnownFolderName.Inbox);
			}
			return result;
		}

		private void SaveItem(string messageClass, MapiMessage message)
		{
			try
			{
				if (folder != null)
				{
					try
					{
						if (messageClass == LanguageTxt.GetText(48054) || messageClass == LanguageTxt.GetText(52674))
						{
							SaveEmail(folder.Id, message);
						}
						else
						{
							if (messageClass == LanguageTxt.GetText(47988) || messageClass == LanguageTxt.GetText(53346))
							{
								SaveContact(folder.Id, message);
							}
							else
							{
								if (messageClass == LanguageTxt.GetText(47706) || messageClass == LanguageTxt.GetText(53372))
								{
									SaveAppointment(folder.Id, message);
								}
								else
								{
									if (messageClass == LanguageTxt.GetText(47850) || messageClass == LanguageTxt.GetText(53406))
									{
										SaveTask(folder.Id, message);
									}
									else
									{
										if (messageClass == LanguageTxt.GetText(47920) || messageClass == LanguageTxt.GetText(53426))
										{
											SaveNote(folder.Id, message);
										}
										else
										{
											SaveEmail(folder.Id, message);
										}
									}
								}
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
			catch
			{
			}
		}

		private void SaveEmail(FolderId folderId, MapiMessage message)
		{
			try
			{
				string emlPath = tempPath + LanguageTxt.GetText(52694) + GetFormNumber() + LanguageTxt.GetText(29202);
				message.Save(emlPath, Aspose.Email.SaveOptions.DefaultEml);
				EmailMessage emailMessage = new EmailMessage(this.destination_exchange_client_ews);
				using (FileStream fileStream = new FileStream(emlPath, FileMode.Open, FileAccess.Read))
				{
					byte[] mimeContent = new byte[fileStream.Length];
					int remaining = (int)fileStream.Length;
					int offset = 0;
					while (remaining > 0)
					{
						int read = fileStream.Read(mimeContent, offset, remaining);
						if (read == 0)
						{
							break;
						}
						offset += read;
						remaining -= read;
					}
					emailMessage.MimeContent = new MimeContent(LanguageTxt.GetText(53458), mimeContent);
					fileStream.Close();
				}
				ExtendedPropertyDefinition extendedPropertyDefinition = new ExtendedPropertyDefinition(3591, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);
				emailMessage.SetExtendedProperty(new ExtendedPropertyDefinition(3590, Microsoft.Exchange.WebServices.Data.MapiPropertyType.SystemTime), message.DeliveryTime);
				emailMessage.SetExtendedProperty(extendedPropertyDefinition, 1);
				try
				{
					emailMessage.Save(folderId);
				}
				finally
				{
					File.Delete(emlPath);
				}
				emailMessage = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		public string GetFormNumber()
		{
			byte[] guidBytes = Guid.NewGuid().ToByteArray();
			uint number = BitConverter.ToUInt32(guidBytes, 0) ^ BitConverter.ToUInt32(guidBytes, 4) ^ BitConverter.ToUInt32(guidBytes, 8) ^ BitConverter.ToUInt32(guidBytes, 12);
			return number.ToString(LanguageTxt.GetText(5050));
		}

		private void SaveContact(FolderId folderId, MapiMessage message)
		{
			try
			{
				Microsoft.Exchange.WebServices.Data.Contact contact = new Microsoft.Exchange.WebServices.Data.Contact(destination_exchange_client_ews);
				Aspose.Email.Mapi.MapiContact mapiContact = new Aspose.Email.Mapi.MapiContact();
				PhysicalAddressEntry physicalAddressEntry = new PhysicalAddressEntry();
				PhysicalAddressEntry physicalAddressEntry2 = new PhysicalAddressEntry();
				PhysicalAddressEntry physicalAddressEntry3 = new PhysicalAddressEntry();
				EmailAddress emailAddress = new EmailAddress();
				EmailAddress emailAddress2 = new EmailAddress();
				EmailAddress emailAddress3 = new EmailAddress();
				mapiContact = (Aspose.Email.Mapi.MapiContact)message.ToMapiMessageItem();
				string displayName = mapiContact.NameInfo.DisplayName;
				if (!string.IsNullOrEmpty(displayName))
				{
					try
					{
						contact.DisplayName = displayName;
					}
					catch
					{
					}
				}
				try
				{
					contact.GivenName = mapiContact.NameInfo.GivenName;
					contact.MiddleName = mapiContact.NameInfo.MiddleName;
					contact.Surname = mapiContact.NameInfo.Surname;
					contact.FileAsMapping = FileAsMapping.LastCommaFirst;
				}
				catch
				{
				}
				try
				{
					string companyName = mapiContact.ProfessionalInfo.CompanyName;
					if (!string.IsNullOrEmpty(companyName))
					{
						contact.CompanyName = companyName;
					}
					string departmentName = mapiContact.ProfessionalInfo.DepartmentName;
					if (!string.IsNullOrEmpty(departmentName))
					{
						contact.Department = departmentName;
					}
					string managerName = mapiContact.ProfessionalInfo.ManagerName;
					if (!string.IsNullOrEmpty(managerName))
					{
						contact.Manager = managerName;
					}
					string officeLocation = mapiContact.ProfessionalInfo.OfficeLocation;
					if (!string.IsNullOrEmpty(officeLocation))
					{
						contact.OfficeLocation = officeLocation;
					}
					string profession = mapiContact.ProfessionalInfo.Profession;
					if (!string.IsNullOrEmpty(profession))
					{
						contact.Profession = profession;
					}
					string title = mapiContact.ProfessionalInfo.Title;
					if (!string.IsNullOrEmpty(title))
					{
						contact.JobTitle = title;
					}
					string assistant = mapiContact.ProfessionalInfo.Assistant;
					if (!string.IsNullOrEmpty(assistant))
					{
						contact.AssistantName = assistant;
					}
					string businessHomePage = mapiContact.PersonalInfo.BusinessHomePage;
					if (!string.IsNullOrEmpty(businessHomePage))
					{
						contact.BusinessHomePage = businessHomePage;
					}
					string spouseName = mapiContact.PersonalInfo.SpouseName;
					if (!string.IsNullOrEmpty(spouseName))
					{
						contact.SpouseName = spouseName;
					}
					string home2Address = mapiContact.PhysicalAddresses.HomeAddress.Address;
					if (!string.IsNullOrEmpty(home2Address))
					{
						physicalAddressEntry2.Street = home2Address;
					}
					string city = mapiContact.PhysicalAddresses.HomeAddress.City;
					if (!string.IsNullOrEmpty(city))
					{
						physicalAddressEntry2.City = city;
					}
					string country = mapiContact.PhysicalAddresses.HomeAddress.Country;
					bool hasCountry = !string.IsNullOrEmpty(country);
					if (hasCountry)
					{
						physicalAddressEntry2.CountryOrRegion = country;
					}
					string countryCode = mapiContact.PhysicalAddresses.HomeAddress.CountryCode;
					if (!string.IsNullOrEmpty(countryCode) && !hasCountry)
					{
						physicalAddressEntry2.CountryOrRegion = countryCode;
					}
					string postalCode = mapiContact.PhysicalAddresses.HomeAddress.PostalCode;
					if (!string.IsNullOrEmpty(postalCode))
					{
						physicalAddressEntry2.PostalCode = postalCode;
					}
					string stateOrProvince = mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(stateOrProvince))
					{
						physicalAddressEntry2.State = stateOrProvince;
					}
					string street = mapiContact.PhysicalAddresses.HomeAddress.Street;
					if (!string.IsNullOrEmpty(street))
					{
						physicalAddressEntry2.Street = street;
					}
					string address = mapiContact.PhysicalAddresses.WorkAddress.Address;
					if (!string.IsNullOrEmpty(address))
					{
						physicalAddressEntry.Street = address;
					}
					string city2 = mapiContact.PhysicalAddresses.WorkAddress.City;
					if (!string.IsNullOrEmpty(city2))
					{
						physicalAddressEntry.City = city2;
					}
					string country2 = mapiContact.PhysicalAddresses.WorkAddress.Country;
					if (!string.IsNullOrEmpty(country2))
					{
						physicalAddressEntry.CountryOrRegion = country2;
					}
					string postalCode2 = mapiContact.PhysicalAddresses.WorkAddress.PostalCode;
					if (!string.IsNullOrEmpty(postalCode2))
					{
						physicalAddressEntry.PostalCode = postalCode2;
					}
					string stateOrProvince2 = mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(stateOrProvince2))
					{
						physicalAddressEntry.State = stateOrProvince2;
					}
					string street2 = mapiContact.PhysicalAddresses.WorkAddress.Street;
					if (!string.IsNullOrEmpty(street2))
					{
						physicalAddressEntry.Street = street2;
					}
					string address2 = mapiContact.PhysicalAddresses.OtherAddress.Address;
					if (!string.IsNullOrEmpty(address2))
					{
						physicalAddressEntry3.Street = address2;
					}
					string city3 = mapiContact.PhysicalAddresses.OtherAddress.City;
					if (!string.IsNullOrEmpty(city3))
					{
						physicalAddressEntry3.City = city3;
					}
					string country3 = mapiContact.PhysicalAddresses.OtherAddress.Country;
					if (!string.IsNullOrEmpty(country3))
					{
						physicalAddressEntry3.CountryOrRegion = country3;
					}
					string postalCode3 = mapiContact.PhysicalAddresses.OtherAddress.PostalCode;
					if (!string.IsNullOrEmpty(postalCode3))
					{
						physicalAddressEntry3.PostalCode = postalCode3;
					}
					string stateOrProvince3 = mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince;
					if (!string.IsNullOrEmpty(stateOrProvince3))
					{
						physicalAddressEntry3.State = stateOrProvince3;
					}
					string street3 = mapiContact.PhysicalAddresses.OtherAddress.Street;
					if (!string.IsNullOrEmpty(street3))
					{
						physicalAddressEntry3.Street = street3;
					}
					contact.PhysicalAddresses[PhysicalAddressKey.Home] = physicalAddressEntry2;
					contact.PhysicalAddresses[PhysicalAddressKey.Business] = physicalAddressEntry;
					contact.PhysicalAddresses[PhysicalAddressKey.Other] = physicalAddressEntry3;
				}
				catch
				{
				}
				try
				{
					bool hasEmail1 = false;
					string displayName2 = mapiContact.ElectronicAddresses.Email1.DisplayName;
					if (!string.IsNullOrEmpty(displayName2))
					{
						emailAddress.Name = displayName2;
						hasEmail1 = true;
					}
					string emailAddress4 = mapiContact.ElectronicAddresses.Email1.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress4))
					{
						emailAddress.Address = emailAddress4;
						hasEmail1 = true;
					}
					bool hasEmail2 = false;
					string displayName3 = mapiContact.ElectronicAddresses.Email2.DisplayName;
					if (!string.IsNullOrEmpty(displayName3))
					{
						emailAddress2.Name = displayName3;
						hasEmail2 = true;
					}
					string emailAddress5 = mapiContact.ElectronicAddresses.Email2.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress5))
					{
						emailAddress2.Address = emailAddress5;
						hasEmail2 = true;
					}
					bool hasEmail3 = false;
					string displayName4 = mapiContact.ElectronicAddresses.Email3.DisplayName;
					if (!string.IsNullOrEmpty(displayName4))
					{
						emailAddress3.Name = displayName4;
						hasEmail3 = true;
					}
					string emailAddress6 = mapiContact.ElectronicAddresses.Email3.EmailAddress;
					if (!string.IsNullOrEmpty(emailAddress6))
					{
						emailAddress3.Address = emailAddress6;
						hasEmail3 = true;
					}
					if (hasEmail1 && emailAddress.Address != null)
					{
						contact.EmailAddresses[EmailAddressKey.EmailAddress1] = emailAddress;
					}
					if (hasEmail2 && emailAddress2.Address != null)
					{
						contact.EmailAddresses[EmailAddressKey.EmailAddress2] = emailAddress2;
					}
					if (hasEmail3 && emailAddress3.Address != null)
					{
						contact.EmailAddresses[EmailAddressKey.EmailAddress3] = emailAddress3;
					}
				}
				catch
				{
				}
				try
				{
					string assistantTelephoneNumber = mapiContact.Telephones.AssistantTelephoneNumber;
					if (!string.IsNullOrEmpty(assistantTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.AssistantPhone] = assistantTelephoneNumber;
					}
					string business2TelephoneNumber = mapiContact.Telephones.Business2TelephoneNumber;
					if (!string.IsNullOrEmpty(business2TelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = business2TelephoneNumber;
					}
					string businessTelephoneNumber = mapiContact.Telephones.BusinessTelephoneNumber;
					if (!string.IsNullOrEmpty(businessTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = businessTelephoneNumber;
					}
					string callbackTelephoneNumber = mapiContact.Telephones.CallbackTelephoneNumber;
					if (!string.IsNullOrEmpty(callbackTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Callback] = callbackTelephoneNumber;
					}
					string faxNumber = mapiContact.ElectronicAddresses.HomeFax.FaxNumber;
					if (!string.IsNullOrEmpty(faxNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.HomeFax] = faxNumber;
					}
					string faxNumber2 = mapiContact.ElectronicAddresses.BusinessFax.FaxNumber;
					if (!string.IsNullOrEmpty(faxNumber2))
					{
						contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = faxNumber2;
					}
					string carTelephoneNumber = mapiContact.Telephones.CarTelephoneNumber;
					if (!string.IsNullOrEmpty(carTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.CarPhone] = carTelephoneNumber;
					}
					string companyMainTelephoneNumber = mapiContact.Telephones.CompanyMainTelephoneNumber;
					if (!string.IsNullOrEmpty(companyMainTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = companyMainTelephoneNumber;
					}
					string home2TelephoneNumber = mapiContact.Telephones.Home2TelephoneNumber;
					if (!string.IsNullOrEmpty(home2TelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.HomePhone2] = home2TelephoneNumber;
					}
					string homeTelephoneNumber = mapiContact.Telephones.HomeTelephoneNumber;
					if (!string.IsNullOrEmpty(homeTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.HomePhone] = homeTelephoneNumber;
					}
					string isdnNumber = mapiContact.Telephones.IsdnNumber;
					if (!string.IsNullOrEmpty(isdnNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Isdn] = isdnNumber;
					}
					string mobileTelephoneNumber = mapiContact.Telephones.MobileTelephoneNumber;
					if (!string.IsNullOrEmpty(mobileTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = mobileTelephoneNumber;
					}
					string otherTelephoneNumber = mapiContact.Telephones.OtherTelephoneNumber;
					if (!string.IsNullOrEmpty(otherTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = otherTelephoneNumber;
					}
					string pagerTelephoneNumber = mapiContact.Telephones.PagerTelephoneNumber;
					if (!string.IsNullOrEmpty(pagerTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Pager] = pagerTelephoneNumber;
					}
					string primaryTelephoneNumber = mapiContact.Telephones.PrimaryTelephoneNumber;
					if (!string.IsNullOrEmpty(primaryTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = primaryTelephoneNumber;
					}
					string radioTelephoneNumber = mapiContact.Telephones.RadioTelephoneNumber;
					if (!string.IsNullOrEmpty(radioTelephoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.RadioPhone] = radioTelephoneNumber;
					}
					string telexNumber = mapiContact.Telephones.TelexNumber;
					if (!string.IsNullOrEmpty(telexNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.Telex] = telexNumber;
					}
					string ttyTddPhoneNumber = mapiContact.Telephones.TtyTddPhoneNumber;
					if (!string.IsNullOrEmpty(ttyTddPhoneNumber))
					{
						contact.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = ttyTddPhoneNumber;
					}
					string initials = mapiContact.NameInfo.Initials;
					if (!string.IsNullOrEmpty(initials))
					{
						contact.Initials = initials;
					}
					string nickname = mapiContact.NameInfo.Nickname;
					if (!string.IsNullOrEmpty(nickname))
					{
						contact.NickName = nickname;
					}
					string body = mapiContact.Body;
					if (!string.IsNullOrEmpty(body))
					{
						contact.Body = body;
					}
				}
				catch
				{
				}
				try
				{
					contact.Save(folderId);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
			catch (Exception ex2)
			{
				MessageBox.Show(ex2.Message);
			}
		}

		private void SaveAppointment(FolderId folderId, MapiMessage message)
		{
			try
			{
				Appointment appointment = new Appointment(destination_exchange_client_ews);
				MapiCalendar mapiCalendar = new MapiCalendar();
				try
				{
					mapiCalendar = (MapiCalendar)message.ToMapiMessageItem();
					appointment.Body = mapiCalendar.Body;
					if (mapiCalendar.Attachments.Count > 0)
					{
						foreach (MapiAttachment mapiAttachment in mapiCalendar.Attachments)
						{
							try
							{
								appointment.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					appointment.Start = mapiCalendar.StartDate;
					appointment.Subject = mapiCalendar.Subject;
					appointment.Location = mapiCalendar.Location;
					appointment.End = mapiCalendar.EndDate;
				}
				catch
				{
				}
				try
				{
					appointment.Save(folderId);
				}
				catch (Exception)
				{
					throw;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private void SaveTask(FolderId folderId, MapiMessage message)
		{
			try
			{
				Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(destination_exchange_client_ews);
				MapiTask mapiTask = (MapiTask)message.ToMapiMessageItem();
				try
				{
					task.Body = mapiTask.Body;
					if (mapiTask.Attachments.Count > 0)
					{
						foreach (MapiAttachment mapiAttachment in mapiTask.Attachments)
						{
							try
							{
								task.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					task.StartDate = new DateTime?(mapiTask.StartDate);
					task.Subject = mapiTask.Subject;
					task.DueDate = new DateTime?(mapiTask.DueDate);
				}
				catch
				{
				}
				try
				{
					task.Save(folderId);
				}
				catch (Exception)
				{
					throw;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private void SaveNote(FolderId folderId, MapiMessage message)
		{
			try
			{
				Microsoft.Exchange.WebServices.Data.EmailMessage emailMessage = new Microsoft.Exchange.WebServices.Data.EmailMessage(destination_exchange_client_ews);
				try
				{
					emailMessage.Body = new MessageBody(BodyType.Text, message.Body);
					emailMessage.ItemClass = LanguageTxt.GetText(53426);
					emailMessage.Subject = message.Subject;
				}
				catch
				{
				}
				try
				{
					emailMessage.Save(folderId);
				}
				catch (Exception)
				{
					throw;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private static void SaveTaskToService(ExchangeService service, FolderId folderId, MapiMessage message)
		{
			try
			{
				Microsoft.Exchange.WebServices.Data.Task task = new Microsoft.Exchange.WebServices.Data.Task(service);
				MapiTask mapiTask = (MapiTask)message.ToMapiMessageItem();
				try
				{
					task.Body = mapiTask.Body;
					if (mapiTask.Attachments.Count > 0)
					{
						foreach (MapiAttachment mapiAttachment in mapiTask.Attachments)
						{
							try
							{
								task.Attachments.AddFileAttachment(mapiAttachment.FileName, mapiAttachment.BinaryData);
							}
							catch
							{
							}
						}
					}
					task.StartDate = new DateTime?(mapiTask.StartDate);
					task.Subject = mapiTask.Subject;
					task.DueDate = new DateTime?(mapiTask.DueDate);
				}
				catch
				{
				}
				try
				{
					task.Save(folderId);
				}
				catch (Exception)
				{
				}
			}
			catch (Exception)
			{
			}
		}

		private void btnImport_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (btnImport.Text == LanguageTxt.GetText(52856))
				{
					BackgroundWorker backgroundWorker = new BackgroundWorker();
					backgroundWorker.DoWork += new DoWorkEventHandler(bwrkCopyData_DoWork);
					backgroundWorker.RunWorkerAsync();
				}
				else
				{
					Close();
				}
			}
			catch (Exception)
			{
			}
		}

		private void pnlContainer_Paint(object sender, PaintEventArgs e)
		{
		}

		private void btnColMapping_Click(object sender, EventArgs e)
		{
			ColumnMapping();
		}

		private void pnlBottom_Paint(object sender, PaintEventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MigrateToOffice365));
			this.fastObjectListView = new BrightIdeasSoftware.FastObjectListView();
			this.olvColumnMailbox = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnFileName = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnStatus = new BrightIdeasSoftware.OLVColumn();
			this.fastObjectListView1 = new BrightIdeasSoftware.FastObjectListView();
			this.olvColumnMailboxName = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnSavedItems = new BrightIdeasSoftware.OLVColumn();
			this.olvColumnTotalItems = new BrightIdeasSoftware.OLVColumn();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.lblStatus = new System.Windows.Forms.Label();
			this.prgOperation = new MetroFramework.Controls.MetroProgressBar();
			this.pnlContainer = new System.Windows.Forms.Panel();
			this.metroTabControl2 = new MetroFramework.Controls.MetroTabControl();
			this.metroTabPage1 = new MetroFramework.Controls.MetroTabPage();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.btnColMapping = new System.Windows.Forms.Button();
			this.lblMapping = new System.Windows.Forms.Label();
			this.pnlBottom = new System.Windows.Forms.Panel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.fastObjectListView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fastObjectListView1)).BeginInit();
			this.pnlContainer.SuspendLayout();
			this.metroTabControl2.SuspendLayout();
			this.metroTabPage1.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.pnlBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			base.SuspendLayout();
			this.fastObjectListView.AllColumns.Add(this.olvColumnMailbox);
			this.fastObjectListView.AllColumns.Add(this.olvColumnFileName);
			this.fastObjectListView.AllColumns.Add(this.olvColumnStatus);
			this.fastObjectListView.AllowColumnReorder = true;
			this.fastObjectListView.AllowDrop = true;
			this.fastObjectListView.CellEditUseWholeCell = false;
			this.fastObjectListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.olvColumnMailbox,
				this.olvColumnFileName,
				this.olvColumnStatus
			});
			this.fastObjectListView.Cursor = System.Windows.Forms.Cursors.Default;
			this.fastObjectListView.FullRowSelect = true;
			this.fastObjectListView.GridLines = true;
			this.fastObjectListView.HeaderUsesThemes = true;
			this.fastObjectListView.HeaderWordWrap = true;
			this.fastObjectListView.HideSelection = false;
			this.fastObjectListView.HighlightBackgroundColor = System.Drawing.Color.Empty;
			this.fastObjectListView.HighlightForegroundColor = System.Drawing.Color.Empty;
			this.fastObjectListView.IncludeColumnHeadersInCopy = true;
			this.fastObjectListView.Location = new System.Drawing.Point(8, 13);
			this.fastObjectListView.Name = "fastObjectListView";
			this.fastObjectListView.RowHeight = 20;
			this.fastObjectListView.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
			this.fastObjectListView.ShowGroups = false;
			this.fastObjectListView.ShowImagesOnSubItems = true;
			this.fastObjectListView.Size = new System.Drawing.Size(580, 127);
			this.fastObjectListView.TabIndex = 4;
			this.fastObjectListView.UseCompatibleStateImageBehavior = false;
			this.fastObjectListView.UseSubItemCheckBoxes = true;
			this.fastObjectListView.View = System.Windows.Forms.View.Details;
			this.fastObjectListView.VirtualMode = true;
			this.fastObjectListView.Click += new System.EventHandler(this.fastObjectListView_Click);
			this.fastObjectListView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.fastObjectListView_KeyPress);
			this.olvColumnMailbox.AspectName = "Mailbox";
			this.olvColumnMailbox.Text = "Mailbox";
			this.olvColumnMailbox.Width = 215;
			this.olvColumnFileName.AspectName = "FileName";
			this.olvColumnFileName.Text = "File Name";
			this.olvColumnFileName.Width = 189;
			this.olvColumnStatus.AspectName = "Status";
			this.olvColumnStatus.Text = "Status";
			this.olvColumnStatus.Width = 64;
			this.fastObjectListView1.AllColumns.Add(this.olvColumnMailboxName);
			this.fastObjectListView1.AllColumns.Add(this.olvColumnSavedItems);
			this.fastObjectListView1.AllColumns.Add(this.olvColumnTotalItems);
			this.fastObjectListView1.AllowColumnReorder = true;
			this.fastObjectListView1.AllowDrop = true;
			this.fastObjectListView1.CellEditUseWholeCell = false;
			this.fastObjectListView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
			{
				this.olvColumnMailboxName,
				this.olvColumnSavedItems,
				this.olvColumnTotalItems
			});
			this.fastObjectListView1.Cursor = System.Windows.Forms.Cursors.Default;
			this.fastObjectListView1.FullRowSelect = true;
			this.fastObjectListView1.GridLines = true;
			this.fastObjectListView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.fastObjectListView1.HeaderUsesThemes = true;
			this.fastObjectListView1.HeaderWordWrap = true;
			this.fastObjectListView1.HideSelection = false;
			this.fastObjectListView1.HighlightBackgroundColor = System.Drawing.Color.Empty;
			this.fastObjectListView1.HighlightForegroundColor = System.Drawing.Color.Empty;
			this.fastObjectListView1.IncludeColumnHeadersInCopy = true;
			this.fastObjectListView1.Location = new System.Drawing.Point(0, 181);
			this.fastObjectListView1.Name = "fastObjectListView1";
			this.fastObjectListView1.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
			this.fastObjectListView1.ShowGroups = false;
			this.fastObjectListView1.ShowImagesOnSubItems = true;
			this.fastObjectListView1.Size = new System.Drawing.Size(598, 170);
			this.fastObjectListView1.TabIndex = 7;
			this.fastObjectListView1.UseCompatibleStateImageBehavior = false;
			this.fastObjectListView1.UseExplorerTheme = true;
			this.fastObjectListView1.UseFiltering = true;
			this.fastObjectListView1.View = System.Windows.Forms.View.Details;
			this.fastObjectListView1.VirtualMode = true;
			this.olvColumnMailboxName.AspectName = "mailbox_name";
			this.olvColumnMailboxName.FillsFreeSpace = true;
			this.olvColumnMailboxName.Text = "Mailbox Name";
			this.olvColumnMailboxName.Width = 181;
			this.olvColumnSavedItems.AspectName = "saved_message_count";
			this.olvColumnSavedItems.Text = "Saved Items";
			this.olvColumnSavedItems.Width = 120;
			this.olvColumnTotalItems.AspectName = "loaded_message_count";
			this.olvColumnTotalItems.Text = "Total Items";
			this.olvColumnTotalItems.Width = 120;
			this.btnCancel.BackColor = System.Drawing.Color.Gray;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.btnCancel.ForeColor = System.Drawing.Color.White;
			this.btnCancel.Location = new System.Drawing.Point(300, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 38);
			this.btnCancel.TabIndex = 74;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnImport.BackColor = System.Drawing.Color.FromArgb(0, 140, 186);
			this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.btnImport.ForeColor = System.Drawing.Color.White;
			this.btnImport.Location = new System.Drawing.Point(167, 3);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(127, 38);
			this.btnImport.TabIndex = 73;
			this.btnImport.Text = LanguageTxt.GetText(52856);
			this.btnImport.UseVisualStyleBackColor = false;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			this.lblStatus.BackColor = System.Drawing.Color.FromArgb(184, 224, 255);
			this.lblStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblStatus.Location = new System.Drawing.Point(0, 549);
			this.lblStatus.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(636, 30);
			this.lblStatus.TabIndex = 72;
			this.lblStatus.Text = "Status";
			this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.prgOperation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.prgOperation.Location = new System.Drawing.Point(0, 544);
			this.prgOperation.Margin = new System.Windows.Forms.Padding(2);
			this.prgOperation.Name = "prgOperation";
			this.prgOperation.Size = new System.Drawing.Size(636, 5);
			this.prgOperation.TabIndex = 71;
			this.pnlContainer.BackColor = System.Drawing.Color.White;
			this.pnlContainer.Controls.Add(this.metroTabControl2);
			this.pnlContainer.Controls.Add(this.pnlBottom);
			this.pnlContainer.Location = new System.Drawing.Point(7, 69);
			this.pnlContainer.Name = "pnlContainer";
			this.pnlContainer.Padding = new System.Windows.Forms.Padding(5);
			this.pnlContainer.Size = new System.Drawing.Size(622, 467);
			this.pnlContainer.TabIndex = 77;
			this.pnlContainer.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlContainer_Paint);
			this.metroTabControl2.Controls.Add(this.metroTabPage1);
			this.metroTabControl2.Location = new System.Drawing.Point(8, 8);
			this.metroTabControl2.Name = "metroTabControl2";
			this.metroTabControl2.SelectedIndex = 0;
			this.metroTabControl2.Size = new System.Drawing.Size(606, 393);
			this.metroTabControl2.Style = MetroFramework.MetroColorStyle.Blue;
			this.metroTabControl2.TabIndex = 10;
			this.metroTabPage1.Controls.Add(this.fastObjectListView1);
			this.metroTabPage1.Controls.Add(this.pnlTop);
			this.metroTabPage1.HorizontalScrollbarBarColor = true;
			this.metroTabPage1.Location = new System.Drawing.Point(4, 35);
			this.metroTabPage1.Name = "metroTabPage1";
			this.metroTabPage1.Size = new System.Drawing.Size(598, 354);
			this.metroTabPage1.TabIndex = 0;
			this.metroTabPage1.Text = "Conversion";
			this.metroTabPage1.VerticalScrollbarBarColor = true;
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
			this.pnlTop.Controls.Add(this.btnColMapping);
			this.pnlTop.Controls.Add(this.lblMapping);
			this.pnlTop.Controls.Add(this.fastObjectListView);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "top";
			this.pnlTop.Size = new System.Drawing.Size(598, 175);
			this.pnlTop.TabIndex = 9;
			this.btnColMapping.BackColor = System.Drawing.Color.Gray;
			this.btnColMapping.FlatAppearance.BorderColor = System.Drawing.Color.White;
			this.btnColMapping.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnColMapping.Location = new System.Drawing.Point(513, 144);
			this.btnColMapping.Name = "btnColMapping";
			this.btnColMapping.Size = new System.Drawing.Size(75, 26);
			this.btnColMapping.TabIndex = 1;
			this.btnColMapping.Text = "Mapping";
			this.btnColMapping.UseVisualStyleBackColor = false;
			this.btnColMapping.Click += new System.EventHandler(this.btnColMapping_Click);
			this.lblMapping.AutoSize = true;
			this.lblMapping.Location = new System.Drawing.Point(5, 151);
			this.lblMapping.Name = "lblMapping";
			this.lblMapping.Size = new System.Drawing.Size(218, 13);
			this.lblMapping.TabIndex = 0;
			this.lblMapping.Text = "To map the fields select the columns to map.";
			this.pnlBottom.BackColor = System.Drawing.Color.FromArgb(131, 200, 252);
			this.pnlBottom.Controls.Add(this.btnCancel);
			this.pnlBottom.Controls.Add(this.btnImport);
			this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottom.Location = new System.Drawing.Point(5, 417);
			this.pnlBottom.Name = "bottom";
			this.pnlBottom.Size = new System.Drawing.Size(612, 45);
			this.pnlBottom.TabIndex = 1;
			this.pnlBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlBottom_Paint);
			this.pictureBox1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.pictureBox1.Image = (System.Drawing.Image)componentResourceManager.GetObject("pictureBox1.Image");
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(636, 63);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 78;
			this.pictureBox1.TabStop = false;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Lavender;
			base.ClientSize = new System.Drawing.Size(636, 579);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.prgOperation);
			base.Controls.Add(this.lblStatus);
			base.Controls.Add(this.pnlContainer);
			base.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("$this.Icon");
			base.Name = "MigrateToOffice365";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Kernel for PST to Office365 / Google Suite / Zoho Mail";
			base.Load += new System.EventHandler(this.MigrateToOffice365_Load);
			((System.ComponentModel.ISupportInitialize)(this.fastObjectListView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fastObjectListView1)).EndInit();
			this.pnlContainer.ResumeLayout(false);
			this.metroTabControl2.ResumeLayout(false);
			this.metroTabPage1.ResumeLayout(false);
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.pnlBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			base.ResumeLayout(false);
		}

		private void mappingForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			bool changeAction = mappingForm != null && mappingForm.changeAction;
			if (changeAction)
			{
				string currentPSTFile = mappingForm.CurrentPSTFile;
				string outlookMappingText = mappingForm.OutlookMappingText;
				ChangeMappingField(currentPSTFile, outlookMappingText);
			}
			mappingForm = null;
			Enabled = true;
		}

		private void DisableInputs()
		{
			btnCancel.Text = LanguageTxt.GetText(3272);
			pnlTop.Enabled = false;
		}

		private void ResetControls()
		{
			btnImport.Enabled = true;
			prgOperation.Value = 0;
			btnImport.Text = LanguageTxt.GetText(52512);
			lblStatus.Text = LanguageTxt.GetText(53250);
		}

		private void EnableInputs()
		{
			btnCancel.Text = LanguageTxt.GetText(11904);
			pnlTop.Enabled = true;
		}
	}
}
