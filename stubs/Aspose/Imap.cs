// Stand-in for Aspose.Email (namespaces Aspose.Email.Clients and Aspose.Email.Clients.Imap): an IMAP client
// that hands on to MailKit's ImapClient (real IMAP over TCP). Folder names are given with '/' between
// levels (as MigrateToGmail builds them) and turned into the server's own separator.
using System;
using System.Collections.Generic;
using MailKit;
using MailKit.Security;
using MimeKit;

namespace Aspose.Email.Clients
{
	public enum SecurityOptions { None, SSLExplicit, SSLImplicit, Auto }
}

namespace Aspose.Email.Clients.Imap
{
	public class ImapFolderInfo
	{
		internal ImapFolderInfo(string name) { Name = name; }
		public string Name { get; }
	}

	public class ImapFolderInfoCollection : List<ImapFolderInfo> { }

	public class ImapClient : IDisposable
	{
		private readonly MailKit.Net.Imap.ImapClient client = new MailKit.Net.Imap.ImapClient();
		private readonly string host;

		// Connects and logs in at once; throws when either fails.
		public ImapClient(string host, int port, string username, string password, SecurityOptions security)
		{
			this.host = host;
			Username = username;
			client.Connect(host, port, security == SecurityOptions.None ? SecureSocketOptions.None
				: security == SecurityOptions.SSLExplicit ? SecureSocketOptions.StartTls
				: security == SecurityOptions.SSLImplicit ? SecureSocketOptions.SslOnConnect : SecureSocketOptions.Auto);
			client.Authenticate(username, password);
		}

		public string Username { get; }

		public ImapFolderInfo CurrentFolder { get; private set; }

		// The account's mail address: the user name, completed with the host when it has no '@'.
		public string[] ListMailboxes()
		{
			return new[] { Username.Contains("@") ? Username : Username + "@" + host };
		}

		private IMailFolder Folder(string name)
		{
			char separator = client.PersonalNamespaces.Count > 0 ? client.PersonalNamespaces[0].DirectorySeparator : '/';
			return client.GetFolder(name.Replace('/', separator));
		}

		public bool ExistFolder(string name)
		{
			try
			{
				Folder(name);
				return true;
			}
			catch (FolderNotFoundException)
			{
				return false;
			}
		}

		// The parent levels must exist already.
		public void CreateFolder(string name)
		{
			int cut = name.LastIndexOf('/');
			IMailFolder parent = cut < 0 ? client.GetFolder(client.PersonalNamespaces[0]) : Folder(name.Substring(0, cut));
			parent.Create(name.Substring(cut + 1), true);
		}

		public ImapFolderInfo GetFolderInfo(string name)
		{
			Folder(name);
			return new ImapFolderInfo(name);
		}

		public void SelectFolder(string name)
		{
			Folder(name).Open(FolderAccess.ReadWrite);
			CurrentFolder = new ImapFolderInfo(name);
		}

		public void SubscribeFolder(string name) { Folder(name).Subscribe(); }

		public string AppendMessage(string folder, string emlFilePath)
		{
			UniqueId? uid = Folder(folder).Append(MimeMessage.Load(emlFilePath));
			return uid.HasValue ? uid.Value.ToString() : "";
		}

		public void Dispose()
		{
			if (client.IsConnected)
				client.Disconnect(true);
			client.Dispose();
		}
	}
}
