// Stand-in for Aspose.Email: License (Aspose.Email), the mbox writers (Aspose.Email.Storage.Mbox),
// AppointmentSaveFormat (Aspose.Email.Calendar), IEWSClient (Aspose.Email.Clients.Exchange.WebService)
// and placeholders for the namespaces that using-directives name and nothing fills.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Aspose.Email
{
	// No licence is ever accepted: the paid library is not used.
	public class License
	{
		public void SetLicense(Stream stream)
		{
			throw new InvalidOperationException("Aspose.Email is not used here; no licence can be set.");
		}
	}
}

namespace Aspose.Email.Calendar
{
	public enum AppointmentSaveFormat { Ics }
}

namespace Aspose.Email.Storage.Mbox
{
	// Writes an mbox file message by message in the mboxrd form: each message starts with a
	// "From sender date" line, and body lines matching ">*From " get one more '>'.
	public class MboxStorageWriter : IDisposable
	{
		private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);
		private readonly Stream stream;

		internal MboxStorageWriter(string path, bool createNew)
		{
			stream = new FileStream(path, createNew ? FileMode.Create : FileMode.Append, FileAccess.Write);
		}

		public string WriteMessage(MailMessage message)
		{
			MimeKit.MailboxAddress from = message.Mime.From.Mailboxes.FirstOrDefault();
			string sender = from != null && from.Address != "" ? from.Address : "MAILER-DAEMON";
			string date = message.Mime.Date.UtcDateTime.ToString("ddd MMM d HH:mm:ss yyyy", System.Globalization.CultureInfo.InvariantCulture);
			string text;
			using (var buffer = new MemoryStream())
			{
				message.Mime.WriteTo(buffer);
				text = Latin1.GetString(buffer.ToArray()).Replace("\r\n", "\n");
			}
			text = Regex.Replace(text, "^(>*From )", ">$1", RegexOptions.Multiline);
			byte[] bytes = Latin1.GetBytes("From " + sender + " " + date + "\n" + text.TrimEnd('\n') + "\n\n");
			stream.Write(bytes, 0, bytes.Length);
			return message.Mime.MessageId;
		}

		public void Dispose() { stream.Dispose(); }
	}

	public class MboxrdStorageWriter : MboxStorageWriter
	{
		public MboxrdStorageWriter(string path, bool createNew) : base(path, createNew) { }
	}
}

namespace Aspose.Email.Clients.Exchange.WebService
{
	public interface IEWSClient { }
}

namespace Aspose.Email.Mime { public class NamespacePlaceholder { } }
namespace Aspose.Email.Exchange { public class NamespacePlaceholder { } }
namespace Aspose.Email.Clients.Options { public class NamespacePlaceholder { } }
namespace Aspose.Email.Clients.Exchange { public class NamespacePlaceholder { } }
