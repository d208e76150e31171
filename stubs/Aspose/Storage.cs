// Stand-in for Aspose.Email (namespace Aspose.Email.Storage.Pst): the mailbox storage file.
// A real Outlook .pst/.ost is not read. Whatever its extension, the storage file is this plain XML:
//
//   <store name="Display name of the store">
//     <folder name="Inbox" class="IPF.Note">       children of <store> are the subfolders of the root folder;
//                                                  <folder> nests freely; optional id="..." (stable entry id;
//                                                  default: derived from the folder path)
//       <message class="IPM.Note">                 message class; default IPM.Note
//         <prop name="Subject">Hello</prop>        any named property; the name is the member path of the
//         <prop name="SenderName">Ann</prop>       Aspose API (Subject, SenderName, SenderEmailAddress,
//         <prop name="DeliveryTime">2024-01-02T03:04:05</prop>   DeliveryTime, Body, BodyHtml, BodyRtf, ...);
//         <prop name="Body">plain text</prop>      dates: ISO 8601, invariant
//         <recipient type="To" name="Bob" address="bob@example.com"/>   type: To, Cc, Bcc
//         <attachment name="a.txt">aGVsbG8=</attachment>                 content in base64
//       </message>
//     </folder>
//   </store>
//
// Contacts (IPM.Contact), appointments (IPM.Appointment) and tasks (IPM.Task) are messages whose props
// hold their fields: NameInfo.DisplayName, ProfessionalInfo.CompanyName, PhysicalAddresses.HomeAddress.City,
// ElectronicAddresses.Email1.EmailAddress, Telephones.MobileTelephoneNumber, StartDate, EndDate, Location,
// DueDate, and so on (see Mapi.cs). The root folder is named "Top of Personal Folders"; RetrieveFullPath()
// joins the display names from the root down with a doubled backslash ("Top of Personal Folders\\Inbox").
// Create, AddSubFolder, AddMessage and ChangeDisplayName write the same format back at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
	public enum FileFormatVersion { Ansi, Unicode }

	public enum StandardIpmFolder { Inbox, Outbox, SentItems, Drafts, Appointments, Contacts, Journal }

	public sealed class MessageInfo
	{
		internal readonly MapiMessage Message;
		internal MessageInfo(MapiMessage message) { Message = message; }
	}

	public sealed class StoreInfo
	{
		private readonly PersonalStorage storage;
		internal StoreInfo(PersonalStorage storage) { this.storage = storage; }
		public void ChangeDisplayName(string name) { storage.Name = name; storage.Changed(); }
	}

	public class PersonalStorage : IDisposable
	{
		internal const string RootName = "Top of Personal Folders";
		private readonly string path;
		private readonly bool writable;
		internal string Name = "";

		public FolderInfo RootFolder { get; }
		public StoreInfo Store { get; }

		private PersonalStorage(string path, bool writable)
		{
			this.path = path;
			this.writable = writable;
			Store = new StoreInfo(this);
			RootFolder = new FolderInfo(this, null, RootName, "", null);
		}

		public static PersonalStorage FromFile(string path) { return FromFile(path, false); }

		public static PersonalStorage FromFile(string path, bool writable)
		{
			XElement store = XDocument.Load(path).Root;
			if (store == null || store.Name.LocalName != "store")
				throw new InvalidDataException("Not a storage file: " + path);
			var storage = new PersonalStorage(path, writable);
			storage.Name = (string)store.Attribute("name") ?? "";
			storage.RootFolder.Load(store);
			return storage;
		}

		public static PersonalStorage Create(string path, FileFormatVersion version)
		{
			var storage = new PersonalStorage(path, true);
			storage.Changed();
			return storage;
		}

		public FolderInfo CreatePredefinedFolder(string name, StandardIpmFolder folder)
		{
			FolderInfo existing = RootFolder.Folders.FirstOrDefault(f => f.DisplayName == name);
			if (existing != null)
				return existing;
			string containerClass = folder == StandardIpmFolder.Appointments ? "IPF.Appointment"
				: folder == StandardIpmFolder.Contacts ? "IPF.Contact"
				: folder == StandardIpmFolder.Journal ? "IPF.Journal" : "IPF.Note";
			return RootFolder.AddSubFolder(name, containerClass);
		}

		public FolderInfo GetFolderById(byte[] entryId)
		{
			string id = Encoding.UTF8.GetString(entryId);
			FolderInfo found = RootFolder.All().FirstOrDefault(f => f.Id == id);
			if (found == null)
				throw new ArgumentException("No folder with entry id " + id);
			return found;
		}

		public MapiMessage ExtractMessage(MessageInfo info) { return info.Message; }

		// Writes the whole store back after each change, so its file size is always current.
		internal void Changed()
		{
			if (!writable)
				throw new InvalidOperationException("The storage was opened read-only: " + path);
			var store = new XElement("store", new XAttribute("name", Name));
			RootFolder.SaveChildren(store);
			new XDocument(store).Save(path);
		}

		// Nothing to write: every change was written when it was made.
		public void Dispose()
		{
		}
	}

	public class FolderInfo
	{
		private readonly PersonalStorage storage;
		private readonly FolderInfo parent;
		private readonly string explicitId;
		internal readonly List<FolderInfo> Folders = new List<FolderInfo>();
		private readonly List<MapiMessage> messages = new List<MapiMessage>();

		internal FolderInfo(PersonalStorage storage, FolderInfo parent, string name, string containerClass, string id)
		{
			this.storage = storage;
			this.parent = parent;
			DisplayName = name ?? "";
			ContainerClass = containerClass ?? "";
			explicitId = id;
		}

		public string DisplayName { get; }
		public string ContainerClass { get; }
		public int ContentCount { get { return messages.Count; } }
		public byte[] EntryId { get { return Encoding.UTF8.GetBytes(Id); } }

		// Default id: the display names from the root down; a name repeated among siblings gets its index.
		internal string Id
		{
			get
			{
				if (explicitId != null)
					return explicitId;
				if (parent == null)
					return "";
				int index = parent.Folders.IndexOf(this);
				bool repeated = parent.Folders.Take(index).Any(f => f.DisplayName == DisplayName);
				return parent.Id + "/" + DisplayName + (repeated ? "#" + index : "");
			}
		}

		public string RetrieveFullPath()
		{
			return parent == null ? DisplayName : parent.RetrieveFullPath() + "\\\\" + DisplayName;
		}

		public IList<FolderInfo> GetSubFolders() { return Folders.ToList(); }

		public IEnumerable<FolderInfo> EnumerateFolders() { return Folders.ToList(); }

		public IEnumerable<MessageInfo> EnumerateMessages() { return messages.Select(m => new MessageInfo(m)).ToList(); }

		public FolderInfo AddSubFolder(string name) { return AddSubFolder(name, ""); }

		public FolderInfo AddSubFolder(string name, string containerClass)
		{
			if (string.IsNullOrEmpty(name))
				throw new ArgumentException("A folder needs a name");
			var folder = new FolderInfo(storage, this, name, containerClass, null);
			Folders.Add(folder);
			storage.Changed();
			return folder;
		}

		public string AddMessage(MapiMessage message)
		{
			messages.Add(message);
			storage.Changed();
			return Id + "/" + (messages.Count - 1);
		}

		internal IEnumerable<FolderInfo> All()
		{
			yield return this;
			foreach (FolderInfo folder in Folders)
				foreach (FolderInfo inner in folder.All())
					yield return inner;
		}

		internal void Load(XElement element)
		{
			foreach (XElement child in element.Elements("folder"))
			{
				var folder = new FolderInfo(storage, this, (string)child.Attribute("name"), (string)child.Attribute("class"), (string)child.Attribute("id"));
				Folders.Add(folder);
				folder.Load(child);
			}
			foreach (XElement child in element.Elements("message"))
				messages.Add(MapiMessage.FromXml(child));
		}

		internal void SaveChildren(XElement element)
		{
			foreach (FolderInfo folder in Folders)
			{
				var child = new XElement("folder", new XAttribute("name", folder.DisplayName), new XAttribute("class", folder.ContainerClass));
				if (folder.explicitId != null)
					child.Add(new XAttribute("id", folder.explicitId));
				folder.SaveChildren(child);
				element.Add(child);
			}
			foreach (MapiMessage message in messages)
				element.Add(message.ToXml());
		}
	}
}
