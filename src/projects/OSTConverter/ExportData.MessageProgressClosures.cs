/*
 * Progress callbacks for the export worker, built as two parallel chains of small objects. A
 * folder object holds the folder and the ExportState, a count object adds the message count, an
 * index object the message position, and a message object the MapiMessage, each holding the one
 * before it. Every Show method walks that chain up to the form and writes the progress bar, the
 * status line and the report list, so it has to run on the form's UI thread.
 */
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using static yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData : Form
	{
		private sealed partial class FifthMessageScope
		{
			internal void ShowMessageProgress()
			{
				// The index is expected to lie within the bar's range, which the count step sets
				// to messageCount + 1.
				indexScope.countScope.folderScope.state.form.progressBar.Value = indexScope.index;
				// With no subject, the status line keeps its previous text.
				if (message.Subject != null)
				{
					indexScope.countScope.folderScope.state.form.statusLabel.Text = CJdkwRS9Nb(48774) + indexScope.index.ToString() + CJdkwRS9Nb(14880) + indexScope.countScope.messageCount.ToString() + CJdkwRS9Nb(48808) + message.Subject.ToString() + CJdkwRS9Nb(48766);
				}
				if (indexScope.countScope.folderScope.state.form.objLogProgress != null)
				{
					indexScope.countScope.folderScope.state.form.reportListView.RefreshObject(indexScope.countScope.folderScope.state.form.objLogProgress);
				}
			}
		}

		private sealed class FolderProgress
		{
			public FolderInfo folder;

			public ExportState owner;

			internal void ShowFolderStarted()
			{
				// mainMessageLabel is statusLabel itself, so the second write wins and the line
				// ends up showing the folder path text.
				owner.form.mainMessageLabel.Text = CJdkwRS9Nb(48686);
				owner.form.statusLabel.Text = CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
				if (owner.form.objLogProgress != null)
				{
					// Adds the current log row, refreshes it and scrolls the report list to its
					// last item.
					owner.form.reportListView.AddObject(owner.form.objLogProgress);
					owner.form.reportListView.RefreshObject(owner.form.objLogProgress);
					owner.form.reportListView.EnsureVisible(owner.form.reportListView.GetItemCount() - 1);
				}
			}
		}

		private sealed class FolderCountProgress
		{
			public int messageCount;

			public FolderProgress folderState;

			internal void ShowFolderCount()
			{
				// One above the count, so the last message's index still fits: 10 messages give a
				// maximum of 11.
				folderState.owner.form.progressBar.Maximum = messageCount + 1;
				// Both lines set the same label, so the folder path written second is what stays.
				folderState.owner.form.mainMessageLabel.Text = CJdkwRS9Nb(48686);
				folderState.owner.form.statusLabel.Text = CJdkwRS9Nb(48720) + folderState.folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
			}
		}

		private sealed class MessageIndexProgress
		{
			/// <summary>
			/// Position of the current message, used as the progress value and in the status text.
			/// </summary>
			public int messageIndex;

			public FolderCountProgress countState;
		}

		private sealed class MessageProgress
		{
			public MapiMessage message;

			public MessageIndexProgress indexState;

			internal void ShowMessageProgress()
			{
				indexState.countState.folderState.owner.form.progressBar.Value = indexState.messageIndex;
				if (message.Subject != null)
				{
					// Joins table texts with the index, the count and the subject, for example
					// message 3 of 10 followed by its subject.
					indexState.countState.folderState.owner.form.statusLabel.Text = CJdkwRS9Nb(48774) + indexState.messageIndex.ToString() + CJdkwRS9Nb(14880) + indexState.countState.messageCount.ToString() + CJdkwRS9Nb(48808) + message.Subject.ToString() + CJdkwRS9Nb(48766);
				}
				if (indexState.countState.folderState.owner.form.objLogProgress != null)
				{
					// Refreshes the existing log row in place; no row is added per message.
					indexState.countState.folderState.owner.form.reportListView.RefreshObject(indexState.countState.folderState.owner.form.objLogProgress);
				}
			}
		}

		private sealed class ItemFolderProgress
		{
			public FolderInfo folder;

			public ExportState owner;

			internal void ShowFolderStarted()
			{
				owner.form.mainMessageLabel.Text = CJdkwRS9Nb(48686);
				owner.form.statusLabel.Text = CJdkwRS9Nb(48720) + folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
				if (owner.form.objLogProgress != null)
				{
					owner.form.reportListView.AddObject(owner.form.objLogProgress);
					owner.form.reportListView.RefreshObject(owner.form.objLogProgress);
					owner.form.reportListView.EnsureVisible(owner.form.reportListView.GetItemCount() - 1);
				}
			}
		}

		private sealed class ItemFolderCountProgress
		{
			public int messageCount;

			public ItemFolderProgress folderState;

			internal void ShowFolderCount()
			{
				folderState.owner.form.progressBar.Maximum = messageCount + 1;
				folderState.owner.form.statusLabel.Text = CJdkwRS9Nb(48720) + folderState.folder.RetrieveFullPath().ToString() + CJdkwRS9Nb(48766);
				// Unlike FolderCountProgress, this writes the status line first, so this table
				// text overwrites the folder path on the shared label.
				folderState.owner.form.mainMessageLabel.Text = CJdkwRS9Nb(48686);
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
				indexState.countState.folderState.owner.form.progressBar.Value = indexState.messageIndex;
				if (message.Subject != null)
				{
					indexState.countState.folderState.owner.form.statusLabel.Text = CJdkwRS9Nb(48774) + indexState.messageIndex.ToString() + CJdkwRS9Nb(14880) + indexState.countState.messageCount.ToString() + CJdkwRS9Nb(48808) + message.Subject.ToString() + CJdkwRS9Nb(48766);
				}
				if (indexState.countState.folderState.owner.form.objLogProgress != null)
				{
					indexState.countState.folderState.owner.form.reportListView.RefreshObject(indexState.countState.folderState.owner.form.objLogProgress);
				}
			}
		}
	}
}
