/*
 * Carries one license record as plain strings: product and plan, e-mail, machine and serial
 * identifiers, dates, signature, status and offline key. No property parses, checks or verifies
 * its value.
 */
namespace QuameDor
{
    public class Lisense
    {
        string product;
        string plan;
        string email;
        string machineid;
        string serialno;
        string startdate;
        string endtdate;
        string digitalsign;
        string status;
        string offlinekey;
        public string Product { get { return product; } set { product = value; } }
        public string Plan { get { return plan; } set { plan = value; } }
        public string email_id { get { return email; } set { email = value; } }
        public string machine_id { get { return machineid; } set { machineid = value; } }
        public string serial_no { get { return serialno; } set { serialno = value; } }
        /// <summary>
        /// Both dates stay strings, so any expiry comparison has to parse them first; expire_date
        /// reads and writes the endtdate field.
        /// </summary>
        public string start_date { get { return startdate; } set { startdate = value; } }
        public string expire_date { get { return endtdate; } set { endtdate = value; } }
        public string signature { get { return digitalsign; } set { digitalsign = value; } }
        public string STATUS { get { return status; } set { status = value; } }
        public string OffLineKey { get { return offlinekey; } set { offlinekey = value; } }
    }
}
