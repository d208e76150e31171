/*
 * Holds one export choice: a name, a description and whether it is checked.
 */
using Aspose.Email.Storage.Pst;
using System.Windows.Forms;
using Aspose.Email.Mapi;

namespace QuameDor.projects.OSTConverter
{
  /// <summary>
  /// A plain data holder; its properties only read and write their backing fields.
  /// </summary>
  public class ExportDataOption
  {
    private string _exportOption;
    private string _exportDesc;
    private bool _exportCheck;

    public string ExportOption
    {
      get
      {
        return this._exportOption;
      }
      set
      {
        this._exportOption = value;
      }
    }

    public string ExportDesc
    {
      get
      {
        return this._exportDesc;
      }
      set
      {
        this._exportDesc = value;
      }
    }

    /// <summary>
    /// Whether this option is selected; false until set.
    /// </summary>
    public bool exportcheck
    {
      get
      {
        return this._exportCheck;
      }
      set
      {
        this._exportCheck = value;
      }
    }
  }
}
