/*
 * Holds the text columns of one row in the message list: a number, path, attachment status, type,
 * sender, subject, date and To, Cc and Bcc recipients.
 */
using Aspose.Email.Storage.Pst;
using System.Windows.Forms;
using Aspose.Email.Mapi;

namespace QuameDor.projects.OSTConverter
{
  /// <summary>
  /// MessageScope.AddHeaderToList adds instances of this class to the form's messageListView, so
  /// the property names are what that list binds to.
  /// </summary>
  public class clsMessageHeader
  {
    /// <summary>
    /// The only numeric column; it defaults to 0 until set.
    /// </summary>
    private int _no;
    private string _path;
    private string _attachmentStatus;
    private string _type;
    private string _from;
    private string _subject;
    /// <summary>
    /// The date is kept as text, so any sorting of this column follows string order, not time
    /// order.
    /// </summary>
    private string _date;
    private string _to;
    private string _cc;
    private string _bcc;

    public int szNo
    {
      get
      {
        return this._no;
      }
      set
      {
        this._no = value;
      }
    }

    public string cPath
    {
      get
      {
        return this._path;
      }
      set
      {
        this._path = value;
      }
    }

    public string szATTSTAT
    {
      get
      {
        return this._attachmentStatus;
      }
      set
      {
        this._attachmentStatus = value;
      }
    }

    public string szTYPE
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

    public string szFrom
    {
      get
      {
        return this._from;
      }
      set
      {
        this._from = value;
      }
    }

    public string szSubject
    {
      get
      {
        return this._subject;
      }
      set
      {
        this._subject = value;
      }
    }

    public string szDate
    {
      get
      {
        return this._date;
      }
      set
      {
        this._date = value;
      }
    }

    public string szTO
    {
      get
      {
        return this._to;
      }
      set
      {
        this._to = value;
      }
    }

    public string szCC
    {
      get
      {
        return this._cc;
      }
      set
      {
        this._cc = value;
      }
    }

    public string szBCC
    {
      get
      {
        return this._bcc;
      }
      set
      {
        this._bcc = value;
      }
    }
  }
}
