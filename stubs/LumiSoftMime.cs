// Stands in for the LumiSoft.Net.Mime types (Mime, MimeEntity, AddressList, MailboxAddress and their enums); only
// dead code in ExportData.Actions.cs uses them. Reading and writing go through MimeKit.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace LumiSoft.Net.Mime
{
	public enum MediaType_enum
	{
		NotSpecified,
		Text_plain,
		Text_html,
		Multipart_mixed,
		Application_octet_stream
	}

	public enum ContentDisposition_enum
	{
		NotSpecified,
		Attachment,
		Inline
	}

	public enum ContentTransferEncoding_enum
	{
		NotSpecified,
		QuotedPrintable,
		Base64
	}

	public abstract class Address
	{
	}

	public class MailboxAddress : Address
	{
		public MailboxAddress(string emailAddress) : this("", emailAddress)
		{
		}

		public MailboxAddress(string displayName, string emailAddress)
		{
			DisplayName = displayName;
			EmailAddress = emailAddress;
		}

		public string DisplayName { get; private set; }

		public string EmailAddress { get; private set; }
	}

	public class AddressList
	{
		private readonly List<Address> addresses = new List<Address>();

		public int Count
		{
			get { return addresses.Count; }
		}

		public Address this[int index]
		{
			get { return addresses[index]; }
		}

		public void Add(Address address)
		{
			addresses.Add(address);
		}

		internal MimeKit.InternetAddressList ToMimeKit()
		{
			MimeKit.InternetAddressList list = new MimeKit.InternetAddressList();
			foreach (MailboxAddress address in addresses.OfType<MailboxAddress>())
			{
				list.Add(new MimeKit.MailboxAddress(address.DisplayName, address.EmailAddress));
			}
			return list;
		}

		internal static AddressList FromMimeKit(MimeKit.InternetAddressList list)
		{
			AddressList result = new AddressList();
			foreach (MimeKit.MailboxAddress address in list.Mailboxes)
			{
				result.Add(new MailboxAddress(address.Name ?? "", address.Address));
			}
			return result;
		}
	}

	public class MimeEntityCollection : List<MimeEntity>
	{
		public MimeEntity Add()
		{
			MimeEntity entity = new MimeEntity();
			base.Add(entity);
			return entity;
		}
	}

	public class MimeEntity
	{
		public AddressList From { get; set; }

		public AddressList To { get; set; }

		public AddressList Cc { get; set; }

		public AddressList Bcc { get; set; }

		public DateTime Date { get; set; }

		public string Subject { get; set; }

		public MediaType_enum ContentType { get; set; }

		public ContentDisposition_enum ContentDisposition { get; set; }

		public ContentTransferEncoding_enum ContentTransferEncoding { get; set; }

		public string ContentDisposition_FileName { get; set; }

		public MimeEntityCollection ChildEntities { get; } = new MimeEntityCollection();

		public byte[] Data { get; set; }

		public string DataText
		{
			get { return Data == null ? null : Encoding.UTF8.GetString(Data); }
			set { Data = Encoding.UTF8.GetBytes(value ?? ""); }
		}

		public byte[] DataEncoded
		{
			get
			{
				// Only Base64 is encoded here, and quoted-printable data is returned raw. LumiSoft
				// instead encodes the data by ContentTransferEncoding.
				if (Data == null || ContentTransferEncoding != ContentTransferEncoding_enum.Base64)
				{
					return Data;
				}
				return Encoding.ASCII.GetBytes(Convert.ToBase64String(Data));
			}
		}

		public void DataFromFile(string fileName)
		{
			Data = File.ReadAllBytes(fileName);
		}

		internal MimeKit.MimeEntity ToMimeKit()
		{
			if (ChildEntities.Count > 0)
			{
				MimeKit.Multipart multipart = new MimeKit.Multipart("mixed");
				foreach (MimeEntity child in ChildEntities)
				{
					multipart.Add(child.ToMimeKit());
				}
				return multipart;
			}
			string mediaType = ContentType == MediaType_enum.Text_html ? "text/html" : ContentType == MediaType_enum.Text_plain ? "text/plain" : "application/octet-stream";
			MimeKit.MimePart part = new MimeKit.MimePart(mediaType);
			part.Content = new MimeKit.MimeContent(new MemoryStream(Data ?? new byte[0]));
			if (ContentDisposition != ContentDisposition_enum.NotSpecified)
			{
				part.ContentDisposition = new MimeKit.ContentDisposition(ContentDisposition == ContentDisposition_enum.Attachment ? MimeKit.ContentDisposition.Attachment : MimeKit.ContentDisposition.Inline);
			}
			if (ContentDisposition_FileName != null)
			{
				part.FileName = ContentDisposition_FileName;
			}
			if (ContentTransferEncoding != ContentTransferEncoding_enum.NotSpecified)
			{
				part.ContentTransferEncoding = ContentTransferEncoding == ContentTransferEncoding_enum.Base64 ? MimeKit.ContentEncoding.Base64 : MimeKit.ContentEncoding.QuotedPrintable;
			}
			return part;
		}

		internal static MimeEntity FromMimeKit(MimeKit.MimePart part)
		{
			MimeEntity entity = new MimeEntity();
			entity.ContentType = part.ContentType.IsMimeType("text", "html") ? MediaType_enum.Text_html : part.ContentType.IsMimeType("text", "plain") ? MediaType_enum.Text_plain : MediaType_enum.Application_octet_stream;
			if (part.ContentDisposition != null)
			{
				entity.ContentDisposition = part.ContentDisposition.IsAttachment ? ContentDisposition_enum.Attachment : ContentDisposition_enum.Inline;
			}
			entity.ContentDisposition_FileName = part.FileName;
			MimeKit.TextPart text = part as MimeKit.TextPart;
			if (text != null)
			{
				entity.DataText = text.Text;
			}
			else if (part.Content != null)
			{
				MemoryStream stream = new MemoryStream();
				part.Content.DecodeTo(stream);
				entity.Data = stream.ToArray();
			}
			return entity;
		}
	}

	public class Mime
	{
		public MimeEntity MainEntity { get; private set; } = new MimeEntity();

		// The main entity followed by all the entities below it.
		public MimeEntity[] MimeEntities
		{
			get
			{
				List<MimeEntity> all = new List<MimeEntity>();
				AddAll(MainEntity, all);
				return all.ToArray();
			}
		}

		public MimeEntity[] Attachments
		{
			get { return MimeEntities.Where(e => e.ContentDisposition == ContentDisposition_enum.Attachment).ToArray(); }
		}

		public string BodyHtml
		{
			get { return FirstText(MediaType_enum.Text_html); }
		}

		public string BodyText
		{
			get { return FirstText(MediaType_enum.Text_plain); }
		}

		public void ToFile(string fileName)
		{
			MimeKit.MimeMessage message = new MimeKit.MimeMessage();
			if (MainEntity.From != null)
			{
				message.From.AddRange(MainEntity.From.ToMimeKit());
			}
			if (MainEntity.To != null)
			{
				message.To.AddRange(MainEntity.To.ToMimeKit());
			}
			if (MainEntity.Cc != null)
			{
				message.Cc.AddRange(MainEntity.Cc.ToMimeKit());
			}
			if (MainEntity.Bcc != null)
			{
				message.Bcc.AddRange(MainEntity.Bcc.ToMimeKit());
			}
			if (MainEntity.Date != DateTime.MinValue)
			{
				message.Date = MainEntity.Date;
			}
			message.Subject = MainEntity.Subject ?? "";
			message.Body = MainEntity.ToMimeKit();
			message.WriteTo(fileName);
		}

		public static Mime Parse(string fileName)
		{
			MimeKit.MimeMessage message = MimeKit.MimeMessage.Load(fileName);
			Mime mime = new Mime();
			mime.MainEntity.From = AddressList.FromMimeKit(message.From);
			mime.MainEntity.To = AddressList.FromMimeKit(message.To);
			mime.MainEntity.Cc = AddressList.FromMimeKit(message.Cc);
			mime.MainEntity.Bcc = AddressList.FromMimeKit(message.Bcc);
			mime.MainEntity.Date = message.Date.LocalDateTime;
			mime.MainEntity.Subject = message.Subject;
			// Every leaf part becomes a direct child of MainEntity, so nested multiparts are
			// flattened and the main entity gets no content type of its own. LumiSoft's parser
			// keeps the entity tree.
			foreach (MimeKit.MimePart part in message.BodyParts.OfType<MimeKit.MimePart>())
			{
				mime.MainEntity.ChildEntities.Add(MimeEntity.FromMimeKit(part));
			}
			return mime;
		}

		private static void AddAll(MimeEntity entity, List<MimeEntity> all)
		{
			all.Add(entity);
			foreach (MimeEntity child in entity.ChildEntities)
			{
				AddAll(child, all);
			}
		}

		private string FirstText(MediaType_enum type)
		{
			MimeEntity entity = MimeEntities.FirstOrDefault(e => e.ContentType == type && e.ContentDisposition != ContentDisposition_enum.Attachment);
			return entity == null ? null : entity.DataText;
		}
	}
}
