/*
 * Describes one source file loaded into the converter: its path, name, temp path, status, mailbox
 * and the folders read from it.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
  /// <summary>
  /// SourceFileScope.AddFileNode uses FilePath as both the key and the text of the file's node in
  /// folderTreeView.
  /// </summary>
  public class sourceFileList
  {
    private string _filePath;
    private string _fileName;
    /// <summary>
    /// A separate working path, kept apart from the source path.
    /// </summary>
    private string _tempPath;
    private string _status;
    private string _mailbox;
    /// <summary>
    /// Null until assigned; each entry is a clsFolderList for one folder of this file.
    /// </summary>
    private List<clsFolderList> _folderList;

    public string FilePath
    {
      get
      {
        return this._filePath;
      }
      set
      {
        this._filePath = value;
      }
    }

    public string FileName
    {
      get
      {
        return this._fileName;
      }
      set
      {
        this._fileName = value;
      }
    }

    public string tempPath
    {
      get
      {
        return this._tempPath;
      }
      set
      {
        this._tempPath = value;
      }
    }

    public string Status
    {
      get
      {
        return this._status;
      }
      set
      {
        this._status = value;
      }
    }

    public string Mailbox
    {
      get
      {
        return this._mailbox;
      }
      set
      {
        this._mailbox = value;
      }
    }

    public List<clsFolderList> FolderList
    {
      get
      {
        return this._folderList;
      }
      set
      {
        this._folderList = value;
      }
    }
  }
}
