/*
 * Holds product details: title, version, sales and support contacts, several web addresses and an
 * offer message, all as plain strings.
 */
namespace QuameDor
{
    public class Product
    {
        string title;
        string version;
        /// <summary>
        /// Addresses and URLs are stored exactly as given; nothing here checks their format, so
        /// null or empty values pass straight through to callers.
        /// </summary>
        string buyurl;
        string salesemail;
        string support_email;
        string helpurl;
        string supporturl;
        string abouturl;
        string contacturl;
        string demourl;
        string offer;
        public string pd_title { get { return title; } set { title = value; } }
        public string pd_version { get { return version; } set { version = value; } }
        public string pd_buyurl { get { return buyurl; } set { buyurl = value; } }
        public string pd_sales { get { return salesemail; } set { salesemail = value; } }
        public string pd_support { get { return support_email; } set { support_email = value; } }
        public string pd_helpurl { get { return helpurl; } set { helpurl = value; } }
        public string pd_support_url { get { return supporturl; } set { supporturl = value; } }
        public string pd_about_url { get { return abouturl; } set { abouturl = value; } }
        public string pd_contact_url { get { return contacturl; } set { contacturl = value; } }
        public string pd_demo_url { get { return demourl; } set { demourl = value; } }
        /// <summary>
        /// offermessage is backed by the offer field and, like the others, stays null until set.
        /// </summary>
        public string offermessage { get { return offer; } set { offer = value; } }
    }
}
