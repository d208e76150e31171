/*
 * Same shape as the export option holder, for the source side: label, description and checked
 * flag, with exportcheck backed by exportflag.
 */
namespace QuameDor
{
    public class SourceDataOption
    {
        string Option;
        string Desc;
        bool exportflag;
        public string SourceOption { get { return Option; } set { Option = value; } }
        public string SourceDesc { get { return Desc; } set { Desc = value; } }
        public bool exportcheck { get { return exportflag; } set { exportflag = value; } }
    }
}
