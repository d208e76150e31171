/*
 * Supports the export form by deleting directory trees, writing one MAPI message's properties to
 * an XML file while saving its attachments to disk, and writing byte arrays to files. It also
 * looks up MIME types in the mimeTypes collection, strips characters from paths, and records which
 * export format was clicked. WriteEmailPropertiesXml saves each attachment through ByteArrayToFile
 * and reads the saved file's size back from disk. It then calls GetMimeMapping on the attachment's
 * extension. The format click handlers share state through the exportType field and the enabled
 * state of optionPanel.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using Aspose.Email;
using Aspose.Email.Mapi;

namespace QuameDor.projects.OSTConverter
{
    public partial class ExportData : Form
    {
        /// <summary>
        /// Recursively deletes a directory as well as any subdirectories and files.
        /// </summary>
        /// <param name="baseDir">The directory to delete.</param>
        public static void RecursiveDelete(DirectoryInfo baseDir)
        {
            // Clearing the attributes lets a read-only directory or file be removed.
            baseDir.Attributes = FileAttributes.Normal;
  
            // Files are removed first, and each one has its attributes reset before the call,
            // because FileInfo.Delete throws on a read-only file.
            foreach (var file in baseDir.GetFiles())
            {
                file.Attributes = FileAttributes.Normal;
                file.Delete();
            }

            // Recursing before the parent is deleted means every level gets the same attribute
            // clearing, so read-only entries deep in the tree are handled too.
            foreach (var dir in baseDir.GetDirectories())
            {
                RecursiveDelete(dir);
            }
            // By now the files and subdirectories have been removed, so this removes an emptied
            // directory; the recursive flag also clears anything the loops did not reach.
            baseDir.Delete(true);
        }

        private void WriteEmailPropertiesXml(string @string, MapiMessage message, string attachment_dir, string del_dir)
        {
            if (message != null)
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = true;
                settings.NewLineOnAttributes = true;            
           
                // A null encoding makes XmlTextWriter write UTF-8, and it creates or overwrites
                // the file; no XML declaration is written because WriteStartDocument is never
                // called.
                XmlTextWriter writer = new XmlTextWriter(@string, null);
                writer.WriteStartElement("emailProperties");
                // The first xmi attribute declares the prefix for every element below.
                writer.WriteAttributeString("xmi", "type", "http://www.omg.org/XMI", "mail:DVDControlDate");
                writer.WriteAttributeString("mail", "true");
                // This contentCategory stays open until near the end of the method, so every
                // element written after it is nested inside it rather than directly under the
                // root.
                writer.WriteStartElement("contentCategory");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate"); 
                writer.WriteStartElement("dlvrTime");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                // The custom format keeps only the date part, and "/" in a .NET format string is
                // replaced by the current culture's date separator.
                writer.WriteString(message.DeliveryTime.ToString("MM/dd/yyyy"));
                writer.WriteEndElement();

                // The emlAttachments element is written only when the message has at least one
                // attachment; otherwise it is absent altogether.
                if (message.Attachments.Count > 0)
                {
                    writer.WriteStartElement("emlAttachments");
                    writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                   
                    foreach (MapiAttachment attach in message.Attachments)
                    {
                        // The name is the current time to the second and a new GUID, so attachments
                        // saved within the same second get distinct files. hh is a 12-hour clock, so
                        // the AM/PM marker (tt) is what tells morning from evening.
                        string datetime_format = DateTime.Now.ToString("dd-MM-yyyy-hh-mm-ss-tt") + "-" + Guid.NewGuid().ToString("N");

                        // If attachment_dir already ends in a backslash, the doubled backslash
                        // this join produces is collapsed inside ByteArrayToFile.
                        string attach_save = attachment_dir + @"\" + datetime_format;
                        // The boolean result is ignored; if no file was written, the
                        // FileInfo.Length read on the next line throws FileNotFoundException, and
                        // that exception leaves this method.
                        ByteArrayToFile(attach_save, attach.BinaryData);
                        long filesize = new System.IO.FileInfo(attach_save).Length;
                        // Replace removes every occurrence of del_dir anywhere in the path, not
                        // just a leading one, and leaves the path unchanged when del_dir does not
                        // appear.
                        string filepath = attach_save.Replace(del_dir, "");
                        filepath = filepath.Replace(@"\", @"/");
                        writer.WriteStartElement("attachment");
                        writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                        writer.WriteAttributeString("fileExtension", attach.Extension);
                        writer.WriteAttributeString("fileSize", filesize.ToString());
                        // The lookup is by the attachment's Extension, so the keys in mimeTypes
                        // must match that text exactly for fileType to be non-empty.
                        writer.WriteAttributeString("fileType", GetMimeMapping(attach.Extension));
                        writer.WriteAttributeString("fileName", attach.FileName);
                        writer.WriteAttributeString("fileLocation", filepath);
                        writer.WriteEndElement();
                    }
                    writer.WriteEndElement();
                }

                writer.WriteStartElement("emlMessageInfo");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(message.Body);
                writer.WriteEndElement();

                writer.WriteStartElement("emlSubject");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteStartElement("sender");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteAttributeString("address", message.SenderEmailAddress);
                writer.WriteAttributeString("displayName", message.SenderName);
                // The message's sender is the only entry whose hasAttachment comes from the
                // attachment count; the recipient entries below always write "false".
                writer.WriteAttributeString("hasAttachment", message.Attachments.Count > 0 ? "true" : "false");
                writer.WriteEndElement();
                writer.WriteEndElement();

                writer.WriteStartElement("emlToRecipSuppressedIndic");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                // A bit test, so other flags set beside MSGFLAG_READ do not matter.
                if ((message.Flags & MapiMessageFlags.MSGFLAG_READ) != 0)
                {
                    writer.WriteString("true");
                }
                else
                {
                    writer.WriteString("false");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("aspHtmlTextData");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(message.BodyHtml);
                writer.WriteEndElement();

                writer.WriteStartElement("emlSenderData");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(message.InternetMessageId);
                writer.WriteEndElement();


                writer.WriteStartElement("contentCategory");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(message.ClientSubmitTime.ToString("MM/dd/yyyy"));
                writer.WriteEndElement();

                writer.WriteStartElement("dlvrTime");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(message.DeliveryTime.ToString("MM/dd/yyyy"));
                writer.WriteEndElement();

                writer.WriteStartElement("sentTime");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(message.ClientSubmitTime.ToString("MM/dd/yyyy"));
                writer.WriteEndElement();

                // A null subject becomes an empty string, so messageSubject and splSubject always
                // carry the same text.
                string subject = message.Subject;

                if (subject == null)
                {
                    subject = "";
                }
                writer.WriteStartElement("messageSubject");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(subject);
                writer.WriteEndElement();

                writer.WriteStartElement("splSubject");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString(subject);
                writer.WriteEndElement();


                writer.WriteStartElement("emlTo");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                // With no recipients, a single sender with empty address, displayName and
                // hasAttachment is written, so emlTo always contains at least one child.
                if (message.Recipients.Count > 0)
                {
                    foreach (MapiRecipient recp in message.Recipients)
                    {
                        writer.WriteStartElement("sender");
                        writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                        writer.WriteAttributeString("address", recp.EmailAddress);
                        writer.WriteAttributeString("displayName", recp.DisplayName);
                        writer.WriteAttributeString("hasAttachment", "false");
                        writer.WriteEndElement();
                    }
                }
                else
                {
                    writer.WriteStartElement("sender");
                    writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                    writer.WriteAttributeString("address", "");
                    writer.WriteAttributeString("displayName", "");
                    writer.WriteAttributeString("hasAttachment", "");
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();

                writer.WriteStartElement("emlFromSenderName");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlMessageType");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                // emlMessageType is "true" only for an HTML body, while emlBodyType below is
                // "true" for plain text or RTF, so an HTML message gets "true" and "false"
                // respectively.
                if (message.BodyType == BodyContentType.Html)
                {
                    writer.WriteString("true");
                }
                else
                {
                    writer.WriteString("false");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("emlBodyType");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                if (message.BodyType == BodyContentType.PlainText)
                {
                    writer.WriteString("true");
                }
                else if (message.BodyType == BodyContentType.Rtf)
                {
                    writer.WriteString("true");
                }
                else
                {
                    writer.WriteString("false");
                }
                writer.WriteEndElement();

                writer.WriteStartElement("emlMessageFlagData");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                // This is the same read-flag test as emlToRecipSuppressedIndic, so the two
                // elements always hold the same value for a message.
                if ((message.Flags & MapiMessageFlags.MSGFLAG_READ) != 0)
                {
                    writer.WriteString("true");
                }
                else
                {
                    writer.WriteString("false");
                }
                writer.WriteEndElement();

                // emlIsRead and the emlIsIpf elements that follow are written as "false" whatever
                // the message contains.
                writer.WriteStartElement("emlIsRead");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlIsIpfAppointment");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlIsIpfContact");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlIsIpfJournal");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlIsIpfPost");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlIsIpfTask");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                writer.WriteStartElement("emlIsIpfNote");
                writer.WriteAttributeString("xmi", "type", null, "mail:DVDControlDate");
                writer.WriteString("false");
                writer.WriteEndElement();

                // The first call closes the contentCategory opened near the top; the second closes
                // emailProperties.
                writer.WriteEndElement();
                writer.WriteEndElement();


                // Close flushes the XML and releases the file; it is reached only if nothing above
                // throws.
                writer.Close();
            }
        }

        /// <summary>
        /// Scans every entry of mimeTypes and compares the key's text with the argument exactly, so
        /// case matters and the last matching entry wins. If nothing matches, the result is "". If
        /// enumeration or a ToString call throws, the catch returns whatever was found before the
        /// failure, possibly "".
        /// </summary>
        private string GetMimeMapping(string strFilename)
        {
            string getMimeForExtension = "";
            try
            {
                foreach (DictionaryEntry mapping in mimeTypes)
                {
                    if (mapping.Key.ToString() == strFilename)
                        getMimeForExtension = mapping.Value.ToString();
                }
            }
            catch
            {

            }
            return getMimeForExtension;
        }

        private int GetPathLength(string path)
        {
            int Length = 0;
            try
            {
                // A null path throws here, and the catch turns that into a length of 0.
                Length = path.Length;
            }
            catch { }
            return Length;
        }

        /// <summary>
        /// Creates or overwrites the file and returns true, or returns false if any step throws,
        /// such as a null name, a missing directory or denied access; the exception is not passed
        /// on. A null array still creates an empty file.
        /// </summary>
        public bool ByteArrayToFile(string _FileName, byte[] _ByteArray)
        {
            try
            {
              
                // Every doubled backslash after the start is collapsed to one, so a directory
                // ending in one still meets the file name, and a leading pair (a network path) stays.
                while (_FileName.LastIndexOf(@"\\") > 0)
                {
                    // Each pass removes one backslash of the last pair; for x followed by three
                    // backslashes and y, the first pass finds the pair at index 2 and the second
                    // the pair at index 1, leaving a single backslash.
                    _FileName = _FileName.Remove(_FileName.LastIndexOf(@"\\"), 1);
                }

                using (System.IO.FileStream _FileStream = new System.IO.FileStream(_FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    if (_ByteArray != null) { _FileStream.Write(_ByteArray, 0, _ByteArray.Length); }
                }
                return true;
            }
            catch {
            }
            return false;
        }

        /// <summary>
        /// Removes every pair of adjacent backslashes and every '&lt;' while keeping single
        /// backslashes, so "a\\b&lt;c" becomes "abc".
        /// </summary>
        private string RemovePstChar(string path)
        {
            path = path.Replace(@"\\", @"");
            return path.Replace(@"<", @"");
        }

        private void pstFile_Click(object sender, EventArgs e)
        {
            // PST is the only choice that enables optionPanel; every other format button disables
            // it.
            exportType = "PST";
            optionPanel.Enabled = true;
            
        }

        /// <summary>
        /// The MSG, PDF, HTML and MHT handlers differ only in the label they store in exportType.
        /// </summary>
        private void msgFile_Click(object sender, EventArgs e)
        {
            exportType = "MSG";
            optionPanel.Enabled = false;
           
           
        }

        private void pdfFile_Click(object sender, EventArgs e)
        {
            exportType = "PDF";
            optionPanel.Enabled = false;
          
           
        }

        private void htmFile_Click(object sender, EventArgs e)
        {
            exportType = "HTML";
            optionPanel.Enabled = false;
        }

        private void mhtFile_Click(object sender, EventArgs e)
        {
            exportType = "MHT";
            optionPanel.Enabled = false;
           
        }
    }
}
