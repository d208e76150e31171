// Stand-in for Aspose.Email (namespace Aspose.Email.Mapi): the message as the storage file holds it
// (Storage.cs describes the format) and the contact, calendar and task views built from its props.
// Saving to MSG, EML, EMLX, HTML, vCard and iCalendar is in Save.cs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace Aspose.Email.Mapi
{
	public enum MapiRecipientType { MAPI_TO, MAPI_CC, MAPI_BCC }

	[Flags]
	public enum MapiMessageFlags { MSGFLAG_READ = 1 }

	public enum BodyContentType { PlainText, Html, Rtf }

	public enum ContactSaveFormat { VCard }

	public class MailConversionOptions { }

	public class MapiRecipient
	{
		public MapiRecipientType RecipientType { get; internal set; }
		public string DisplayName { get; internal set; }
		public string EmailAddress { get; internal set; }
	}

	public class MapiRecipientCollection : List<MapiRecipient>
	{
		public void Add(string address, string displayName, MapiRecipientType type)
		{
			Add(new MapiRecipient { EmailAddress = address, DisplayName = displayName, RecipientType = type });
		}
	}

	public class MapiAttachment
	{
		public string FileName { get; internal set; }
		public string DisplayName { get { return FileName; } }
		public byte[] BinaryData { get; internal set; }
		public string Extension { get { return Path.GetExtension(FileName ?? ""); } }
	}

	public class MapiAttachmentCollection : List<MapiAttachment>
	{
		public void Add(string name, byte[] data) { Add(new MapiAttachment { FileName = name, BinaryData = data }); }
	}

	// The named props of a message, read and written as strings; dates in ISO 8601, invariant.
	public class MapiPropertyBag
	{
		internal readonly Dictionary<string, string> Props;
		internal MapiPropertyBag(Dictionary<string, string> props) { Props = props; }

		internal string Get(string name) { string value; return Props.TryGetValue(name, out value) ? value : null; }

		internal void Set(string name, string value)
		{
			if (value == null)
				Props.Remove(name);
			else
				Props[name] = value;
		}

		internal DateTime GetDate(string name)
		{
			string value = Get(name);
			return string.IsNullOrEmpty(value) ? DateTime.MinValue : DateTime.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
		}

		/// <summary>
		/// This stub keeps dates only to the whole second and with no zone or offset, so a value
		/// read back has Kind Unspecified and loses any fraction of a second; Aspose.Email keeps
		/// MAPI time properties as FILETIME values, to 100 ns.
		/// </summary>
		internal void SetDate(string name, DateTime value) { Set(name, value.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)); }
	}

	public class MapiMessage : MapiPropertyBag
	{
		private string messageClass = "IPM.Note";

		public MapiMessage() : base(new Dictionary<string, string>()) { }

		public string MessageClass { get { return messageClass; } internal set { messageClass = value ?? ""; } }
		public MapiRecipientCollection Recipients { get; } = new MapiRecipientCollection();
		public MapiAttachmentCollection Attachments { get; } = new MapiAttachmentCollection();

		public string Subject { get { return Get("Subject"); } set { Set("Subject", value); } }
		public string SenderName { get { return Get("SenderName"); } set { Set("SenderName", value); } }
		public string SenderEmailAddress { get { return Get("SenderEmailAddress"); } set { Set("SenderEmailAddress", value); } }
		public string SenderSmtpAddress { set { Set("SenderSmtpAddress", value); } }
		public string SentRepresentingName { set { Set("SentRepresentingName", value); } }
		public string SentRepresentingEmailAddress { set { Set("SentRepresentingEmailAddress", value); } }
		public DateTime DeliveryTime { get { return GetDate("DeliveryTime"); } set { SetDate("DeliveryTime", value); } }
		public DateTime ClientSubmitTime { get { return GetDate("ClientSubmitTime"); } set { SetDate("ClientSubmitTime", value); } }
		public string Body { get { return Get("Body"); } }
		public string BodyHtml { get { return Get("BodyHtml"); } }
		public string BodyRtf { get { return Get("BodyRtf"); } }
		public string InternetMessageId { get { return Get("InternetMessageId"); } }

		public MapiMessageFlags Flags
		{
			get { string value = Get("Flags"); return value == null ? 0 : (MapiMessageFlags)Enum.Parse(typeof(MapiMessageFlags), value); }
		}

		// The prop BodyType when given, otherwise the first body present: HTML, plain text, RTF.
		public BodyContentType BodyType
		{
			get
			{
				string value = Get("BodyType");
				if (value != null)
					return (BodyContentType)Enum.Parse(typeof(BodyContentType), value);
				if (!string.IsNullOrEmpty(BodyHtml))
					return BodyContentType.Html;
				if (string.IsNullOrEmpty(Body) && !string.IsNullOrEmpty(BodyRtf))
					return BodyContentType.Rtf;
				return BodyContentType.PlainText;
			}
		}

		public void SetMessageFlags(MapiMessageFlags flags) { Set("Flags", flags.ToString()); }

		public void SetBodyContent(string content, BodyContentType type)
		{
			Set(type == BodyContentType.Html ? "BodyHtml" : type == BodyContentType.Rtf ? "BodyRtf" : "Body", content);
			Set("BodyType", type.ToString());
		}

		// A contact, appointment or task view of this message's own props, chosen by its message class;
		// null for other classes.
		public MapiMessageItem ToMapiMessageItem()
		{
			string cls = MessageClass.ToLowerInvariant();
			if (cls.Contains("contact"))
				return new MapiContact(this);
			if (cls.Contains("appointment") || cls.Contains("calendar") || cls.Contains("schedule.meeting"))
				return new MapiCalendar(this);
			if (cls.Contains("task"))
				return new MapiTask(this);
			return null;
		}

		public void Save(string path) { MessageSaver.SaveMsg(this, path); }

		public void Save(string path, SaveOptions options) { MessageSaver.Save(this, path, options); }

		/// <summary>
		/// This stub ignores the conversion options and builds the mail from the stored props
		/// through MessageSaver.ToMime; Aspose.Email applies the options it is given.
		/// </summary>
		public MailMessage ToMailMessage(MailConversionOptions options) { return new MailMessage(MessageSaver.ToMime(this)); }

		internal static MapiMessage FromXml(XElement element)
		{
			var message = new MapiMessage();
			message.MessageClass = (string)element.Attribute("class") ?? "IPM.Note";
			foreach (XElement prop in element.Elements("prop"))
				message.Props[(string)prop.Attribute("name")] = prop.Value;
			foreach (XElement recipient in element.Elements("recipient"))
			{
				string type = ((string)recipient.Attribute("type") ?? "To").ToLowerInvariant();
				message.Recipients.Add((string)recipient.Attribute("address"), (string)recipient.Attribute("name"),
					type == "cc" ? MapiRecipientType.MAPI_CC : type == "bcc" ? MapiRecipientType.MAPI_BCC : MapiRecipientType.MAPI_TO);
			}
			foreach (XElement attachment in element.Elements("attachment"))
				message.Attachments.Add((string)attachment.Attribute("name"), Convert.FromBase64String(attachment.Value.Trim()));
			return message;
		}

		internal XElement ToXml()
		{
			var element = new XElement("message", new XAttribute("class", MessageClass));
			foreach (KeyValuePair<string, string> prop in Props)
				element.Add(new XElement("prop", new XAttribute("name", prop.Key), prop.Value));
			foreach (MapiRecipient recipient in Recipients)
				element.Add(new XElement("recipient",
					new XAttribute("type", recipient.RecipientType == MapiRecipientType.MAPI_CC ? "Cc" : recipient.RecipientType == MapiRecipientType.MAPI_BCC ? "Bcc" : "To"),
					new XAttribute("name", recipient.DisplayName ?? ""), new XAttribute("address", recipient.EmailAddress ?? "")));
			foreach (MapiAttachment attachment in Attachments)
				element.Add(new XElement("attachment", new XAttribute("name", attachment.FileName ?? ""), Convert.ToBase64String(attachment.BinaryData ?? new byte[0])));
			return element;
		}
	}

	// Common base of the contact, calendar and task views; they share the message's props and attachments.
	public abstract class MapiMessageItem : MapiPropertyBag
	{
		internal MapiMessageItem(MapiMessage message) : base(message.Props) { Attachments = message.Attachments; }

		public string Subject { get { return Get("Subject"); } }
		public string Body { get { return Get("Body"); } }
		public MapiAttachmentCollection Attachments { get; }
	}

	public class MapiCalendar : MapiMessageItem
	{
		public MapiCalendar() : this(new MapiMessage()) { }
		internal MapiCalendar(MapiMessage message) : base(message) { }

		public DateTime StartDate { get { return GetDate("StartDate"); } }
		public DateTime EndDate { get { return GetDate("EndDate"); } }
		public string Location { get { return Get("Location"); } }

		/// <summary>
		/// This stub ignores the format argument and always writes an iCalendar file; Aspose.Email
		/// writes the format it is given.
		/// </summary>
		public void Save(string path, Aspose.Email.Calendar.AppointmentSaveFormat format) { MessageSaver.SaveIcs(this, path); }
	}

	public class MapiTask : MapiMessageItem
	{
		public MapiTask() : this(new MapiMessage()) { }
		internal MapiTask(MapiMessage message) : base(message) { }

		public DateTime StartDate { get { return GetDate("StartDate"); } }
		public DateTime DueDate { get { return GetDate("DueDate"); } }
	}

	public class MapiContact : MapiMessageItem
	{
		public MapiContact() : this(new MapiMessage()) { }

		internal MapiContact(MapiMessage message) : base(message)
		{
			NameInfo = new ContactNameInfo(Props, "NameInfo.");
			ProfessionalInfo = new ContactProfessionalInfo(Props, "ProfessionalInfo.");
			PersonalInfo = new ContactPersonalInfo(Props, "PersonalInfo.");
			PhysicalAddresses = new ContactPhysicalAddresses(Props, "PhysicalAddresses.");
			ElectronicAddresses = new ContactElectronicAddresses(Props, "ElectronicAddresses.");
			Telephones = new ContactTelephones(Props, "Telephones.");
		}

		public ContactNameInfo NameInfo { get; }
		public ContactProfessionalInfo ProfessionalInfo { get; }
		public ContactPersonalInfo PersonalInfo { get; }
		public ContactPhysicalAddresses PhysicalAddresses { get; }
		public ContactElectronicAddresses ElectronicAddresses { get; }
		public ContactTelephones Telephones { get; }

		/// <summary>
		/// This stub ignores the format argument and always writes a vCard; Aspose.Email writes the
		/// format it is given.
		/// </summary>
		public void Save(string path, ContactSaveFormat format) { MessageSaver.SaveVCard(this, path); }
	}

	// A group of contact fields: the props named with the group's prefix, e.g. "NameInfo.GivenName".
	public abstract class ContactFieldGroup
	{
		private readonly Dictionary<string, string> props;
		private readonly string prefix;
		internal ContactFieldGroup(Dictionary<string, string> props, string prefix) { this.props = props; this.prefix = prefix; }
		internal string Get(string name) { string value; return props.TryGetValue(prefix + name, out value) ? value : null; }
	}

	public class ContactNameInfo : ContactFieldGroup
	{
		internal ContactNameInfo(Dictionary<string, string> p, string prefix) : base(p, prefix) { }
		public string DisplayName { get { return Get("DisplayName"); } }
		public string GivenName { get { return Get("GivenName"); } }
		public string MiddleName { get { return Get("MiddleName"); } }
		public string Surname { get { return Get("Surname"); } }
		public string Initials { get { return Get("Initials"); } }
		public string Nickname { get { return Get("Nickname"); } }
	}

	public class ContactProfessionalInfo : ContactFieldGroup
	{
		internal ContactProfessionalInfo(Dictionary<string, string> p, string prefix) : base(p, prefix) { }
		public string CompanyName { get { return Get("CompanyName"); } }
		public string DepartmentName { get { return Get("DepartmentName"); } }
		public string ManagerName { get { return Get("ManagerName"); } }
		public string OfficeLocation { get { return Get("OfficeLocation"); } }
		public string Profession { get { return Get("Profession"); } }
		public string Title { get { return Get("Title"); } }
		public string Assistant { get { return Get("Assistant"); } }
	}

	public class ContactPersonalInfo : ContactFieldGroup
	{
		internal ContactPersonalInfo(Dictionary<string, string> p, string prefix) : base(p, prefix) { }
		public string PersonalHomePage { get { return Get("PersonalHomePage"); } }
		public string BusinessHomePage { get { return Get("BusinessHomePage"); } }
		public string SpouseName { get { return Get("SpouseName"); } }
	}

	public class ContactPhysicalAddresses : ContactFieldGroup
	{
		internal ContactPhysicalAddresses(Dictionary<string, string> p, string prefix) : base(p, prefix)
		{
			HomeAddress = new ContactPhysicalAddress(p, prefix + "HomeAddress.");
			WorkAddress = new ContactPhysicalAddress(p, prefix + "WorkAddress.");
			OtherAddress = new ContactPhysicalAddress(p, prefix + "OtherAddress.");
		}
		public ContactPhysicalAddress HomeAddress { get; }
		public ContactPhysicalAddress WorkAddress { get; }
		public ContactPhysicalAddress OtherAddress { get; }
	}

	public class ContactPhysicalAddress : ContactFieldGroup
	{
		internal ContactPhysicalAddress(Dictionary<string, string> p, string prefix) : base(p, prefix) { }
		public string Address { get { return Get("Address"); } }
		public string City { get { return Get("City"); } }
		public string Country { get { return Get("Country"); } }
		public string CountryCode { get { return Get("CountryCode"); } }
		public string PostalCode { get { return Get("PostalCode"); } }
		public string PostOfficeBox { get { return Get("PostOfficeBox"); } }
		public string StateOrProvince { get { return Get("StateOrProvince"); } }
		public string Street { get { return Get("Street"); } }
	}

	public class ContactElectronicAddresses : ContactFieldGroup
	{
		internal ContactElectronicAddresses(Dictionary<string, string> p, string prefix) : base(p, prefix)
		{
			Email1 = new ContactElectronicAddress(p, prefix + "Email1.");
			Email2 = new ContactElectronicAddress(p, prefix + "Email2.");
			Email3 = new ContactElectronicAddress(p, prefix + "Email3.");
			HomeFax = new ContactElectronicAddress(p, prefix + "HomeFax.");
			BusinessFax = new ContactElectronicAddress(p, prefix + "BusinessFax.");
		}
		public ContactElectronicAddress Email1 { get; }
		public ContactElectronicAddress Email2 { get; }
		public ContactElectronicAddress Email3 { get; }
		public ContactElectronicAddress HomeFax { get; }
		public ContactElectronicAddress BusinessFax { get; }
	}

	public class ContactElectronicAddress : ContactFieldGroup
	{
		internal ContactElectronicAddress(Dictionary<string, string> p, string prefix) : base(p, prefix) { }
		public string DisplayName { get { return Get("DisplayName"); } }
		public string EmailAddress { get { return Get("EmailAddress"); } }
		public string FaxNumber { get { return Get("FaxNumber"); } }
	}

	public class ContactTelephones : ContactFieldGroup
	{
		internal ContactTelephones(Dictionary<string, string> p, string prefix) : base(p, prefix) { }
		public string AssistantTelephoneNumber { get { return Get("AssistantTelephoneNumber"); } }
		public string Business2TelephoneNumber { get { return Get("Business2TelephoneNumber"); } }
		public string BusinessTelephoneNumber { get { return Get("BusinessTelephoneNumber"); } }
		public string CallbackTelephoneNumber { get { return Get("CallbackTelephoneNumber"); } }
		public string CarTelephoneNumber { get { return Get("CarTelephoneNumber"); } }
		public string CompanyMainTelephoneNumber { get { return Get("CompanyMainTelephoneNumber"); } }
		public string Home2TelephoneNumber { get { return Get("Home2TelephoneNumber"); } }
		public string HomeTelephoneNumber { get { return Get("HomeTelephoneNumber"); } }
		public string IsdnNumber { get { return Get("IsdnNumber"); } }
		public string MobileTelephoneNumber { get { return Get("MobileTelephoneNumber"); } }
		public string OtherTelephoneNumber { get { return Get("OtherTelephoneNumber"); } }
		public string PagerTelephoneNumber { get { return Get("PagerTelephoneNumber"); } }
		public string PrimaryTelephoneNumber { get { return Get("PrimaryTelephoneNumber"); } }
		public string RadioTelephoneNumber { get { return Get("RadioTelephoneNumber"); } }
		public string TelexNumber { get { return Get("TelexNumber"); } }
		public string TtyTddPhoneNumber { get { return Get("TtyTddPhoneNumber"); } }
	}
}
