/*
 * Describes one mailbox migration job: source and destination kinds and mailbox names, an
 * Aspose.Email EWS or IMAP client for each side, a progress flag, a status text and per-category
 * export switches. Every member is a plain field behind a property, so nothing links the flags,
 * clients or type strings, and consistency rests with whoever fills the object.
 */
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email.Clients.Imap;

namespace QuameDor
{
    public class MigrationMailbox
    {
        string srctype;
        string destype;
        string src_mailbox;
        /// <summary>
        /// Each side has slots for both client kinds; the class neither creates, connects nor
        /// disposes them and keeps whatever references are assigned.
        /// </summary>
        IEWSClient source_exchange;
        ImapClient source_imap;
        string dest_mailbox;
        IEWSClient dest_exchange;
        ImapClient dest_imap;
        bool migprocess;
        string migrationstatus;
        bool export_allitems;
        bool export_mails;
        bool export_contact;
        bool export_calendar;
        bool export_task;
        bool export_snotes;

        public string sourceType { get { return srctype; } set { srctype = value; } }
        public string DestinationType { get { return destype; } set { destype = value; } }
        public string SourceMailbox { get { return src_mailbox; } set { src_mailbox = value; } }
        public IEWSClient source_exchange_client { get { return source_exchange; } set { source_exchange = value; } }
        public ImapClient source_imap_client { get { return source_imap; } set { source_imap = value; } }
        public string DestinationMailbox { get { return dest_mailbox; } set { dest_mailbox = value; } }
        public IEWSClient dest_exchange_client { get { return dest_exchange; } set { dest_exchange = value; } }
        public ImapClient dest_imap_client { get { return dest_imap; } set { dest_imap = value; } }
        public bool migration_process { get { return migprocess; } set { migprocess = value; } }
        public string MigrationsStatus { get { return migrationstatus; } set { migrationstatus = value; } }
        /// <summary>
        /// allItems is stored apart from the category flags below; setting it leaves mails,
        /// contact, calendar, task and snotes unchanged.
        /// </summary>
        public bool allItems { get { return export_allitems; } set { export_allitems = value; } }
        public bool mails { get { return export_mails; } set { export_mails = value; } }
        public bool contact { get { return export_contact; } set { export_contact = value; } }
        public bool calendar { get { return export_calendar; } set { export_calendar = value; } }
        public bool task { get { return export_task; } set { export_task = value; } }
        public bool snotes { get { return export_snotes; } set { export_snotes = value; } }
      
    }
}
