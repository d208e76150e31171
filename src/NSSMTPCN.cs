/*
 * Pairs an SMTP address with a cn address string, neither validated.
 */
namespace QuameDor
{
    public class NSSMTPCN
    {
        string smtp;
        string cn;
      
        public string smtp_address { get { return smtp; } set { smtp = value; } }
        public string cn_address { get { return cn; } set { cn = value; } }
    }
}
