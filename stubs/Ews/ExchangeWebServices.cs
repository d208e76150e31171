// Stand-in for the EWS Managed API (Microsoft.Exchange.WebServices.Data): only the members that
// MigrateToOffice365, EWS_Office365Login and EWS_Mapping call, written from those callers.
// It does the server's work on disk instead of talking to Exchange / Office 365:
//   tree root  = the folder named by the environment variable OSTCONVERTER_EWS_ROOT
//                (default: <LocalApplicationData>/EwsStandIn);
//   <root>/<mailbox>/ is the mailbox's MsgFolderRoot (mailbox = the FolderId's mailbox, or the
//                credentials' user name); Inbox is its subfolder "Inbox" (IPF.Note), made on first use;
//   a folder   = a directory holding a file ".folderclass" with its folder class (DisplayName = directory name);
//   an item    = one file <guid>.txt of "Field: value" lines (ItemClass, Subject, Body, the contact, appointment
//                and task fields, extended properties); an e-mail given MimeContent is <guid>.eml: these lines,
//                then the MIME content as given. Attachments go to <guid>.attachments/<name>.
// Sign-in accepts the credentials it is given (a plain stand-in for a sign-in service).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
	public enum WellKnownFolderName { MsgFolderRoot, Inbox }
	public enum MapiPropertyType { Integer, SystemTime }
	public enum BodyType { Text }
	public enum FileAsMapping { LastCommaFirst }
	public enum PhysicalAddressKey { Home, Business, Other }
	public enum EmailAddressKey { EmailAddress1, EmailAddress2, EmailAddress3 }
	public enum PhoneNumberKey { AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax, HomePhone, HomePhone2, Isdn, MobilePhone, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone }

	public class WebCredentials
	{
		public WebCredentials(string username, string password) { UserName = username; Password = password; }
		public string UserName { get; }
		public string Password { get; }
	}

	public class ExchangeService
	{
		public WebCredentials Credentials { get; set; }
		public Uri Url { get; set; }

		public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
		{
			var results = new FindFoldersResults();
			results.AddRange(Directory.GetDirectories(parentFolderId.Path).Where(d => File.Exists(System.IO.Path.Combine(d, Folder.ClassFile)))
				.OrderBy(d => d, StringComparer.Ordinal).Take(view.PageSize).Select(d => Folder.Load(this, d)));
			return results;
		}
	}

	public class FolderId
	{
		internal readonly string Path;
		internal FolderId(string path) { Path = path; }

		public FolderId(WellKnownFolderName folderName, string mailbox)
		{
			string root = Environment.GetEnvironmentVariable("OSTCONVERTER_EWS_ROOT");
			if (string.IsNullOrEmpty(root)) root = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EwsStandIn");
			Path = System.IO.Path.Combine(root, mailbox);
			Directory.CreateDirectory(Path);
			if (folderName == WellKnownFolderName.Inbox)
			{
				Path = System.IO.Path.Combine(Path, "Inbox");
				if (!Directory.Exists(Path)) new Folder(null) { DisplayName = "Inbox", FolderClass = "IPF.Note" }.Save(new FolderId(System.IO.Path.GetDirectoryName(Path)));
			}
		}
	}

	public class FolderView
	{
		public FolderView(int pageSize) { PageSize = pageSize; }
		public int PageSize { get; }
	}

	public class FindFoldersResults : List<Folder> { }

	public class Folder
	{
		internal const string ClassFile = ".folderclass";
		public Folder(ExchangeService service) { }
		public FolderId Id { get; private set; }
		public string DisplayName { get; set; }
		public string FolderClass { get; set; }

		public static Folder Bind(ExchangeService service, WellKnownFolderName name)
		{
			return Load(service, new FolderId(name, service.Credentials.UserName).Path);
		}

		internal static Folder Load(ExchangeService service, string dir)
		{
			string classFile = System.IO.Path.Combine(dir, ClassFile);
			return new Folder(service) { Id = new FolderId(dir), DisplayName = System.IO.Path.GetFileName(dir), FolderClass = File.Exists(classFile) ? File.ReadAllText(classFile) : null };
		}

		public void Save(FolderId parentFolderId)
		{
			string dir = System.IO.Path.Combine(parentFolderId.Path, DisplayName);
			Directory.CreateDirectory(dir);
			File.WriteAllText(System.IO.Path.Combine(dir, ClassFile), FolderClass ?? "");
			Id = new FolderId(dir);
		}
	}

	public class MessageBody
	{
		public MessageBody(BodyType bodyType, string text) { BodyType = bodyType; Text = text; }
		public BodyType BodyType { get; }
		public string Text { get; }
		public static implicit operator MessageBody(string text) { return new MessageBody(BodyType.Text, text); }
		public override string ToString() { return Text; }
	}

	public class MimeContent
	{
		public MimeContent(string characterSet, byte[] content) { CharacterSet = characterSet; Content = content; }
		public string CharacterSet { get; }
		public byte[] Content { get; }
	}

	public class ExtendedPropertyDefinition
	{
		public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType) { Tag = tag; MapiType = mapiType; }
		public int Tag { get; }
		public MapiPropertyType MapiType { get; }
	}

	public class AttachmentCollection : IEnumerable<KeyValuePair<string, byte[]>>
	{
		private readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();
		public void AddFileAttachment(string name, byte[] content) { files.Add(new KeyValuePair<string, byte[]>(name, content)); }
		public IEnumerator<KeyValuePair<string, byte[]>> GetEnumerator() { return files.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class PhysicalAddressEntry
	{
		public string Street { get; set; }
		public string City { get; set; }
		public string State { get; set; }
		public string CountryOrRegion { get; set; }
		public string PostalCode { get; set; }
	}

	public class EmailAddress
	{
		public string Name { get; set; }
		public string Address { get; set; }
	}

	/// <summary>An item: its set properties are written as "Field: value" lines by <see cref="Save"/>.</summary>
	public abstract class Item
	{
		private readonly List<KeyValuePair<string, object>> extendedProperties = new List<KeyValuePair<string, object>>();
		protected Item(ExchangeService service, string itemClass) { ItemClass = itemClass; }
		public string ItemClass { get; set; }
		public string Subject { get; set; }
		public MessageBody Body { get; set; }
		public AttachmentCollection Attachments { get; } = new AttachmentCollection();

		public void SetExtendedProperty(ExtendedPropertyDefinition definition, object value)
		{
			extendedProperties.Add(new KeyValuePair<string, object>("ExtendedProperty-0x" + definition.Tag.ToString("X4") + "-" + definition.MapiType, value));
		}

		public void Save(FolderId parentFolderId)
		{
			string name = System.IO.Path.Combine(parentFolderId.Path, Guid.NewGuid().ToString("N"));
			var text = new StringBuilder();
			foreach (var p in GetType().GetProperties().OrderBy(p => p.DeclaringType != typeof(Item)).Where(p => p.Name != "Attachments" && p.Name != "MimeContent" && p.GetIndexParameters().Length == 0))
				Write(text, p.Name, p.GetValue(this));
			foreach (var e in extendedProperties) Write(text, e.Key, e.Value);
			foreach (var a in Attachments)
			{
				Directory.CreateDirectory(name + ".attachments");
				File.WriteAllBytes(System.IO.Path.Combine(name + ".attachments", a.Key), a.Value);
				Write(text, "Attachment", a.Key);
			}
			byte[] mime = (this as EmailMessage)?.MimeContent?.Content;
			File.WriteAllBytes(name + (mime != null ? ".eml" : ".txt"), Encoding.UTF8.GetBytes(text.ToString()).Concat(mime ?? new byte[0]).ToArray());
		}

		private static void Write(StringBuilder text, string field, object value)
		{
			if (value is IDictionary dictionary)
			{
				foreach (DictionaryEntry e in dictionary)
				{
					if (e.Value is string || e.Value == null) Write(text, field + "[" + e.Key + "]", e.Value);
					else foreach (var p in e.Value.GetType().GetProperties()) Write(text, field + "[" + e.Key + "]." + p.Name, p.GetValue(e.Value));
				}
				return;
			}
			if (value == null) return;
			string s = value is DateTime d ? d.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(value, CultureInfo.InvariantCulture);
			text.Append(field).Append(": ").Append(s.Replace("\r\n", "\n").Replace("\n", "\r\n ")).Append("\r\n");
		}
	}

	public class EmailMessage : Item
	{
		public EmailMessage(ExchangeService service) : base(service, "IPM.Note") { }
		public MimeContent MimeContent { get; set; }
	}

	public class Contact : Item
	{
		public Contact(ExchangeService service) : base(service, "IPM.Contact") { }
		public string DisplayName { get; set; }
		public string GivenName { get; set; }
		public string MiddleName { get; set; }
		public string Surname { get; set; }
		public string Initials { get; set; }
		public string NickName { get; set; }
		public FileAsMapping? FileAsMapping { get; set; }
		public string CompanyName { get; set; }
		public string Department { get; set; }
		public string Manager { get; set; }
		public string OfficeLocation { get; set; }
		public string Profession { get; set; }
		public string JobTitle { get; set; }
		public string AssistantName { get; set; }
		public string BusinessHomePage { get; set; }
		public string SpouseName { get; set; }
		public Dictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get; } = new Dictionary<PhysicalAddressKey, PhysicalAddressEntry>();
		public Dictionary<EmailAddressKey, EmailAddress> EmailAddresses { get; } = new Dictionary<EmailAddressKey, EmailAddress>();
		public Dictionary<PhoneNumberKey, string> PhoneNumbers { get; } = new Dictionary<PhoneNumberKey, string>();
	}

	public class Appointment : Item
	{
		public Appointment(ExchangeService service) : base(service, "IPM.Appointment") { }
		public DateTime? Start { get; set; }
		public DateTime? End { get; set; }
		public string Location { get; set; }
	}

	public class Task : Item
	{
		public Task(ExchangeService service) : base(service, "IPM.Task") { }
		public DateTime? StartDate { get; set; }
		public DateTime? DueDate { get; set; }
	}
}
