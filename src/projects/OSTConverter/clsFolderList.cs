/*
 * Holds one folder from a source file: its folder info, the tree node that shows it, a type
 * string, its full path, and lists of loaded messages and their display headers.
 */
using System.Collections.Generic;
using Aspose.Email.Storage.Pst;
using System.Windows.Forms;
using Aspose.Email.Mapi;

namespace QuameDor.projects.OSTConverter
{
  /// <summary>
  /// Only stores values; both lists are null until set, so callers must assign them before adding
  /// items.
  /// </summary>
  public class clsFolderList
  {
    private FolderInfo _folderInfo;
    private TreeNode _treeNode;
    private string _type;
    /// <summary>
    /// The full messages; MessageHeaderList holds their list-view rows.
    /// </summary>
    private List<MapiMessage> _messageList;
    private List<clsMessageHeader> _messageHeaderList;
    /// <summary>
    /// Kept as a string, separate from the node and folder info.
    /// </summary>
    private string _fullPath;

    public FolderInfo folderInfo
    {
      get
      {
        return this._folderInfo;
      }
      set
      {
        this._folderInfo = value;
      }
    }

    public TreeNode TreeNode
    {
      get
      {
        return this._treeNode;
      }
      set
      {
        this._treeNode = value;
      }
    }

    public string type
    {
      get
      {
        return this._type;
      }
      set
      {
        this._type = value;
      }
    }

    public List<MapiMessage> MessageList
    {
      get
      {
        return this._messageList;
      }
      set
      {
        this._messageList = value;
      }
    }

    public List<clsMessageHeader> MessageHeaderList
    {
      get
      {
        return this._messageHeaderList;
      }
      set
      {
        this._messageHeaderList = value;
      }
    }

    public string FullPath
    {
      get
      {
        return this._fullPath;
      }
      set
      {
        this._fullPath = value;
      }
    }
  }
}
