/*
 * Records save progress for one folder of a mailbox: its name, the folder path, and how many
 * messages were loaded and how many were saved.
 */
using Aspose.Email.Storage.Pst;
using System.Windows.Forms;
using Aspose.Email.Mapi;

namespace QuameDor.projects.OSTConverter
{
  public class savingLogProgress
  {
    private string _mailboxName;
    private string _folderPath;
    /// <summary>
    /// Both counts are long and start at 0; nothing here keeps the saved count at or below the
    /// loaded count.
    /// </summary>
    private long _loadedMessageCount;
    private long _savedMessageCount;

    public string mailbox_name
    {
      get
      {
        return this._mailboxName;
      }
      set
      {
        this._mailboxName = value;
      }
    }

    public string folder_path
    {
      get
      {
        return this._folderPath;
      }
      set
      {
        this._folderPath = value;
      }
    }

    public long loaded_message_count
    {
      get
      {
        return this._loadedMessageCount;
      }
      set
      {
        this._loadedMessageCount = value;
      }
    }

    public long saved_message_count
    {
      get
      {
        return this._savedMessageCount;
      }
      set
      {
        this._savedMessageCount = value;
      }
    }
  }
}
