/*
 * Holds one export choice: a label, a description and a checked flag, each a plain read-write
 * property with no validation.
 */
namespace QuameDor
{
    public class ExportDataOption
    {
        string Option;
        string Desc;
        bool exportflag;
        public string ExportOption { get { return Option; } set { Option = value; } }
        public string ExportDesc { get { return Desc; } set { Desc = value; } }
        public bool exportcheck { get { return exportflag; } set { exportflag = value; } }
    }
}
