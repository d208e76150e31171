using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using static yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData : Form
	{
		private sealed partial class ab
		{
			internal void ShowMessageProgress()
			{
				EMYpDpRtlB.m5kp37hPuB.Mc6pjsYlvi.K5ipw0kW2X.twIZm0lrSV.O50gpr7ME1.Value = EMYpDpRtlB.mKdpxPCIie;
				if (zc6p4ICQ2c.Subject != null)
				{
					EMYpDpRtlB.m5kp37hPuB.Mc6pjsYlvi.K5ipw0kW2X.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48774) + EMYpDpRtlB.mKdpxPCIie.ToString() + CJdkwRS9Nb(14880) + EMYpDpRtlB.m5kp37hPuB.mC2pUQPjjK.ToString() + CJdkwRS9Nb(48808) + zc6p4ICQ2c.Subject.ToString() + CJdkwRS9Nb(48766);
				}
				if (EMYpDpRtlB.m5kp37hPuB.Mc6pjsYlvi.K5ipw0kW2X.twIZm0lrSV.oaIEyew5LV != null)
				{
					EMYpDpRtlB.m5kp37hPuB.Mc6pjsYlvi.K5ipw0kW2X.twIZm0lrSV.jP9gCYT7pV.RefreshObject(EMYpDpRtlB.m5kp37hPuB.Mc6pjsYlvi.K5ipw0kW2X.twIZm0lrSV.oaIEyew5LV);
				}
			}
		}

		private sealed class FolderProgress
		{
			public FolderInfo folder;

			public h owner;

			internal void ShowFolderStarted()
			{
				owner.twIZm0lrSV.A1UgvAuQvE.Text = CJdkwRS9Nb(48686);
				owner.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
				if (owner.twIZm0lrSV.oaIEyew5LV != null)
				{
					owner.twIZm0lrSV.jP9gCYT7pV.AddObject(owner.twIZm0lrSV.oaIEyew5LV);
					owner.twIZm0lrSV.jP9gCYT7pV.RefreshObject(owner.twIZm0lrSV.oaIEyew5LV);
					owner.twIZm0lrSV.jP9gCYT7pV.EnsureVisible(owner.twIZm0lrSV.jP9gCYT7pV.GetItemCount() - 1);
				}
			}
		}

		private sealed class FolderCountProgress
		{
			public int messageCount;

			public FolderProgress folderState;

			internal void ShowFolderCount()
			{
				folderState.owner.twIZm0lrSV.O50gpr7ME1.Maximum = messageCount + 1;
				folderState.owner.twIZm0lrSV.A1UgvAuQvE.Text = CJdkwRS9Nb(48686);
				folderState.owner.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48720) + folderState.folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
			}
		}

		private sealed class MessageIndexProgress
		{
			public int messageIndex;

			public FolderCountProgress countState;
		}

		private sealed class MessageProgress
		{
			public MapiMessage message;

			public MessageIndexProgress indexState;

			internal void ShowMessageProgress()
			{
				indexState.countState.folderState.owner.twIZm0lrSV.O50gpr7ME1.Value = indexState.messageIndex;
				if (message.Subject != null)
				{
					indexState.countState.folderState.owner.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48774) + indexState.messageIndex.ToString() + CJdkwRS9Nb(14880) + indexState.countState.messageCount.ToString() + CJdkwRS9Nb(48808) + message.Subject.ToString() + CJdkwRS9Nb(48766);
				}
				if (indexState.countState.folderState.owner.twIZm0lrSV.oaIEyew5LV != null)
				{
					indexState.countState.folderState.owner.twIZm0lrSV.jP9gCYT7pV.RefreshObject(indexState.countState.folderState.owner.twIZm0lrSV.oaIEyew5LV);
				}
			}
		}

		private sealed class ItemFolderProgress
		{
			public FolderInfo folder;

			public h owner;

			internal void ShowFolderStarted()
			{
				owner.twIZm0lrSV.A1UgvAuQvE.Text = CJdkwRS9Nb(48686);
				owner.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
				if (owner.twIZm0lrSV.oaIEyew5LV != null)
				{
					owner.twIZm0lrSV.jP9gCYT7pV.AddObject(owner.twIZm0lrSV.oaIEyew5LV);
					owner.twIZm0lrSV.jP9gCYT7pV.RefreshObject(owner.twIZm0lrSV.oaIEyew5LV);
					owner.twIZm0lrSV.jP9gCYT7pV.EnsureVisible(owner.twIZm0lrSV.jP9gCYT7pV.GetItemCount() - 1);
				}
			}
		}

		private sealed class ItemFolderCountProgress
		{
			public int messageCount;

			public ItemFolderProgress folderState;

			internal void ShowFolderCount()
			{
				folderState.owner.twIZm0lrSV.O50gpr7ME1.Maximum = messageCount + 1;
				folderState.owner.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48720) + folderState.folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
				folderState.owner.twIZm0lrSV.A1UgvAuQvE.Text = CJdkwRS9Nb(48686);
			}
		}

		private sealed class ItemIndexProgress
		{
			public int messageIndex;

			public ItemFolderCountProgress countState;
		}

		private sealed class ItemMessageProgress
		{
			public MapiMessage message;

			public ItemIndexProgress indexState;

			internal void ShowMessageProgress()
			{
				indexState.countState.folderState.owner.twIZm0lrSV.O50gpr7ME1.Value = indexState.messageIndex;
				if (message.Subject != null)
				{
					indexState.countState.folderState.owner.twIZm0lrSV.Jj1gEZ2UvA.Text = CJdkwRS9Nb(48774) + indexState.messageIndex.ToString() + CJdkwRS9Nb(14880) + indexState.countState.messageCount.ToString() + CJdkwRS9Nb(48808) + message.Subject.ToString() + CJdkwRS9Nb(48766);
				}
				if (indexState.countState.folderState.owner.twIZm0lrSV.oaIEyew5LV != null)
				{
					indexState.countState.folderState.owner.twIZm0lrSV.jP9gCYT7pV.RefreshObject(indexState.countState.folderState.owner.twIZm0lrSV.oaIEyew5LV);
				}
			}
		}
	}
}
