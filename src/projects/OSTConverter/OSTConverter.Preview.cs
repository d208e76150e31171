/*
 * Shows one selected mail item in the preview pane. It finds the MapiMessage for a message header
 * and fills the header text boxes with sender, subject, date and the To and Cc recipients. Each
 * attachment is saved to the temp folder so the list view can show it with its file icon. The body
 * is written to a temp file, as sanitized HTML or as plain text. Contacts, calendar items and
 * tasks also get a sanitized HTML summary of their fields, and a two-frame page stacks that
 * summary above the body. The browser is pointed at that page, or straight at the body file for
 * any other kind of item.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Aspose.Email;
using Aspose.Email.Mapi;
using Microsoft.Win32;
using System.Security.Cryptography;
using MetroFramework.Forms;
using MetroFramework.Components;
using Ganss.Xss;

namespace QuameDor.projects.OSTConverter
{
    public partial class OSTConverter : Form, SubformCallback
    {
        // What the preview writes from a message as HTML goes through it, so no script or other
        // active content of the message runs in the browser.
        private static readonly HtmlSanitizer htmlSanitizer = new HtmlSanitizer();

        /// <summary>
        /// Fills every preview control from one header, in a fixed order: pick the message, gather
        /// recipients, set the text boxes, rebuild the attachment list, write the body file, and
        /// then pick the page to show by message class. The body file has to be written before any
        /// frameset is built, because each frameset points at it by URI.
        /// </summary>
        private void ProcessMessage(clsMessageHeader o_messageHeader)
        {
            // A null header does nothing at all, so the controls keep showing whatever item was
            // previewed before.
            if(o_messageHeader != null)
            {
                // Any exception not caught further in (a failed lookup, a failed cast, a file
                // error) ends up in the catch at the bottom. That catch shows the exception text
                // in a message box. Controls already updated by then keep their new values, so the
                // preview can end up partly filled.
                try
                {
                    #region message to process    
                    // The header's szNo is used directly as the position of the message in
                    // whichever collection is picked below.
                    int messageIndex = o_messageHeader.szNo;
                    MapiMessage msgMessage = null;
                    // When the selected folder has no MessageList of its own, the same index is
                    // looked up in mapiMessages instead. A lookup that throws goes to the outer
                    // catch.
                    if (selectedFolder.MessageList == null)
                    {
                        msgMessage = mapiMessages[messageIndex];
                    }
                    else
                    {
                        msgMessage = selectedFolder.MessageList[messageIndex];
                    }
                    #endregion

                    // A null entry skips the whole preview, so none of the controls change.
                    if(msgMessage != null)
                    {

                        #region Recipients
                        // Each string collects one line per recipient of its kind. Bcc recipients
                        // are collected the same way but are not put into any text box below.
                        string toRecipients = "";
                        string ccRecipients = "";
                        string bccRecipients = "";
                        // If reading the recipients throws partway through, the error is
                        // swallowed. The strings keep the lines gathered so far, and the preview
                        // still goes on with those.
                        try
                        {
                            // Each recipient is checked against the three kinds one at a time. A
                            // recipient of any other kind adds nothing to these strings.
                            foreach (MapiRecipient r in msgMessage.Recipients)
                            {
                                if (r.RecipientType == MapiRecipientType.MAPI_TO)
                                {
                                    toRecipients = toRecipients + r.DisplayName + "\t" + r.EmailAddress + "\r\n";
                                }

                                if (r.RecipientType == MapiRecipientType.MAPI_CC)
                                {
                                    ccRecipients = ccRecipients + r.DisplayName + "\t" + r.EmailAddress + "\r\n";
                                }

                                if (r.RecipientType == MapiRecipientType.MAPI_BCC)
                                {
                                    bccRecipients = bccRecipients + r.DisplayName + "\t" + r.EmailAddress + "\r\n";
                                }
                            }
                        }
                        catch { }
                        #endregion

                        #region Set The Messaging Details
                        // From, subject and date come from the header object, not from the
                        // MapiMessage. Only the recipients are read from the message itself.
                        fromTextBox.Text = o_messageHeader.szFrom;
                        subjectTextBox.Text = o_messageHeader.szSubject;
                        dateTextBox.Text = o_messageHeader.szDate;
                        toTextBox.Text = toRecipients;
                        ccTextBox.Text = ccRecipients;

                        // The list is emptied before the loop, so attachments from the previous
                        // item never stay next to this item's attachments.
                        attachmentListView.Items.Clear();
                        #endregion

                        #region Process Attachments
                        if (msgMessage.Attachments.Count > 0)
                        {
                            foreach (MapiAttachment at in msgMessage.Attachments)
                            {
                                // The try is inside the loop, so one attachment that throws is
                                // skipped silently and the rest are still listed.
                                try
                                {
                                    // The attachment's file name is preferred. Its display name is
                                    // used only when the file name is null or empty.
                                    string displayName = at.FileName;

                                    if (string.IsNullOrEmpty(displayName))
                                    {
                                        displayName = at.DisplayName;
                                    }
                                    // GetFullPath puts the temp folder into its normalized full
                                    // form, so the prefix test below compares two paths written
                                    // the same way.
                                    var tmpFolder = Path.GetFullPath(Path.GetTempPath());
                                    // GetFileName keeps only the last part of the name. For
                                    // example, "..\..\x.exe" becomes "x.exe", so the combined path
                                    // stays directly inside the temp folder. A null name makes
                                    // Path.Combine throw, and the loop's catch skips that
                                    // attachment.
                                    var tmpAttachmentFile = Path.GetFullPath(Path.Combine(tmpFolder, Path.GetFileName(displayName)));
                                    // The path is accepted only if it starts with the temp folder
                                    // and is longer than it. An empty name combines to the folder
                                    // itself, so its length equals the folder's length and the
                                    // attachment is skipped.
                                    if (!tmpAttachmentFile.StartsWith(tmpFolder, StringComparison.OrdinalIgnoreCase)
                                        || tmpAttachmentFile.Length <= tmpFolder.Length)
                                    {
                                        continue;
                                    }

                                    // The attachment bytes are written under the checked path. The
                                    // icon is then looked up from that saved file, which is why
                                    // the save has to come first.
                                    SaveArrayAsFile(tmpAttachmentFile, at.BinaryData);
                                    // The list item shows the full displayName, while the file on
                                    // disk uses only the part kept by GetFileName.
                                    attachmentListView.Items.Add(displayName, iconListManager.AddFileIcon(tmpAttachmentFile));
                                }
                                catch
                                {
                                }
                            }
                        }
                        #endregion

                        #region Preview
                        // The body file is named by adding only an extension to the temp folder
                        // path, which ends in a separator. So every message writes the same file,
                        // for example "<temp>\.html" or "<temp>\.txt", and each preview overwrites
                        // the last.
                        var tmpMessage = Path.GetTempPath();
                        // The body type decides both the file extension and how the text is made,
                        // so the browser renders HTML bodies and shows the other kinds as plain
                        // text.
                        if (msgMessage.BodyType == BodyContentType.Html)
                        {
                            tmpMessage = tmpMessage + ".html";
                            // HTML bodies pass through the shared sanitizer before they are saved,
                            // so scripts and other active content in the mail are stripped before
                            // the browser loads the file.
                            File.WriteAllText(
                                tmpMessage,
                                htmlSanitizer.Sanitize(msgMessage.BodyHtml));
                        }
                        else if (msgMessage.BodyType == BodyContentType.PlainText)
                        {
                            // Plain-text bodies are written as they are. The .txt extension makes
                            // the browser show them as text, not as markup.
                            tmpMessage = tmpMessage + ".txt";
                            File.WriteAllText(
                                tmpMessage,
                                msgMessage.Body);
                        }
                        else
                        {
                            // Every other body type is treated as RTF. GetTextFromRTF turns it
                            // into text, which is saved as .txt like a plain body.
                            tmpMessage = tmpMessage + ".txt";
                            File.WriteAllText(
                                tmpMessage,
                                GetTextFromRTF(msgMessage.BodyRtf));
                        }

                        #region Read Contacts x item in lstMessages
                        // Message classes are matched case-insensitively by substring; for
                        // example, "IPM.Contact" contains "contact". Contact is tested first, then
                        // calendar or appointment, then task, so a class that holds more than one
                        // of these words takes the first branch that matches.
                        if (msgMessage.MessageClass.ToLower().Contains("contact"))
                        {
                            // Collects one "LABEL=value<br />" entry for each contact field that
                            // is not empty, in the order the checks below run.
                            string strVCardText = "";
                            // If the converted item is not a MapiContact, the cast throws and the
                            // outer catch reports it. By then the body file has already been
                            // written.
                            MapiContact mapiContact = (MapiContact)msgMessage.ToMapiMessageItem();
                            string strDisplayName = mapiContact.NameInfo.DisplayName;
                            // Every field below follows the same rule: null or empty values add
                            // nothing, so the summary lists only the fields that hold data.
                            if (!string.IsNullOrEmpty(strDisplayName))
                            {
                                strVCardText = strVCardText + "DISPLAY NAME=" + strDisplayName + "<br />";
                            }
                            // Company, department, manager, office, profession, title and
                            // assistant all come from ProfessionalInfo.
                            string strCompanyName = mapiContact.ProfessionalInfo.CompanyName;
                            if (!string.IsNullOrEmpty(strCompanyName))
                            {
                                strVCardText = strVCardText + "COMPANY NAME=" + strCompanyName + "<br />";
                            }
                            string strDepartmentName = mapiContact.ProfessionalInfo.DepartmentName;
                            if (!string.IsNullOrEmpty(strDepartmentName))
                            {
                                strVCardText = strVCardText + "DEPARTMENT NAME=" + strDepartmentName + "<br />";
                            }
                            string strManagerName = mapiContact.ProfessionalInfo.ManagerName;
                            if (!string.IsNullOrEmpty(strManagerName))
                            {
                                strVCardText = strVCardText + "MANAGER NAME=" + strManagerName + "<br />";
                            }
                            string strOfficeLocation = mapiContact.ProfessionalInfo.OfficeLocation;
                            if (!string.IsNullOrEmpty(strOfficeLocation))
                            {
                                strVCardText = strVCardText + "OFFICE LOCATION=" + strOfficeLocation + "<br />";
                            }
                            string strProfession = mapiContact.ProfessionalInfo.Profession;
                            if (!string.IsNullOrEmpty(strProfession))
                            {
                                strVCardText = strVCardText + "PROFESSION=" + strProfession + "<br />";
                            }
                            string strTitle = mapiContact.ProfessionalInfo.Title;
                            if (!string.IsNullOrEmpty(strTitle))
                            {
                                strVCardText = strVCardText + "TITLE=" + strTitle + "<br />";
                            }
                            string strAssistant = mapiContact.ProfessionalInfo.Assistant;
                            if (!string.IsNullOrEmpty(strAssistant))
                            {
                                strVCardText = strVCardText + "ASSISTANT=" + strAssistant + "<br />";
                            }
                            // Home pages and spouse name come from PersonalInfo.
                            string strPersonalHomePage = mapiContact.PersonalInfo.PersonalHomePage;
                            if (!string.IsNullOrEmpty(strPersonalHomePage))
                            {
                                strVCardText = strVCardText + "PERSONAL HOME PAGE=" + strPersonalHomePage + "<br />";
                            }
                            string strBusinessHomePage = mapiContact.PersonalInfo.BusinessHomePage;
                            if (!string.IsNullOrEmpty(strBusinessHomePage))
                            {
                                strVCardText = strVCardText + "BUSINESS HOME PAGE=" + strBusinessHomePage + "<br />";
                            }
                            string strSpouseName = mapiContact.PersonalInfo.SpouseName;
                            if (!string.IsNullOrEmpty(strSpouseName))
                            {
                                strVCardText = strVCardText + "SPOUSE NAME=" + strSpouseName + "<br />";
                            }
                            // The home, work and other addresses are read the same way: the full
                            // address string first, then city, country, country code, postal code,
                            // post office box, state and street.
                            string strHomeAddress = mapiContact.PhysicalAddresses.HomeAddress.Address;
                            if (!string.IsNullOrEmpty(strHomeAddress))
                            {
                                strVCardText = strVCardText + "HOME ADDRESS=" + strHomeAddress + "<br />";
                            }
                            string strHomeCity = mapiContact.PhysicalAddresses.HomeAddress.City;
                            if (!string.IsNullOrEmpty(strHomeCity))
                            {
                                strVCardText = strVCardText + "HOME CITY=" + strHomeCity + "<br />";
                            }
                            string strHomeCountry = mapiContact.PhysicalAddresses.HomeAddress.Country;
                            if (!string.IsNullOrEmpty(strHomeCountry))
                            {
                                strVCardText = strVCardText + "HOME COUNTRY=" + strHomeCountry + "<br />";
                            }
                            string strHomeCountryCode = mapiContact.PhysicalAddresses.HomeAddress.CountryCode;
                            if (!string.IsNullOrEmpty(strHomeCountryCode))
                            {
                                strVCardText = strVCardText + "HOME COUNTRY CODE=" + strHomeCountryCode + "<br />";
                            }
                            string strHomePostalCode = mapiContact.PhysicalAddresses.HomeAddress.PostalCode;
                            if (!string.IsNullOrEmpty(strHomePostalCode))
                            {
                                strVCardText = strVCardText + "HOME POSTAL CODE=" + strHomePostalCode + "<br />";
                            }
                            string strHomePostOfficeBox = mapiContact.PhysicalAddresses.HomeAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(strHomePostOfficeBox))
                            {
                                strVCardText = strVCardText + "HOME POST OFFICE BOX=" + strHomePostOfficeBox + "<br />";
                            }
                            string strHomeState = mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(strHomeState))
                            {
                                strVCardText = strVCardText + "HOME STATE=" + strHomeState + "<br />";
                            }
                            string strHomeStreet = mapiContact.PhysicalAddresses.HomeAddress.Street;
                            if (!string.IsNullOrEmpty(strHomeStreet))
                            {
                                strVCardText = strVCardText + "HOME STREET=" + strHomeStreet + "<br />";
                            }
                            string strWorkAddress = mapiContact.PhysicalAddresses.WorkAddress.Address;
                            if (!string.IsNullOrEmpty(strWorkAddress))
                            {
                                strVCardText = strVCardText + "WORK ADDRESS=" + strWorkAddress + "<br />";
                            }
                            string strWorkCity = mapiContact.PhysicalAddresses.WorkAddress.City;
                            if (!string.IsNullOrEmpty(strWorkCity))
                            {
                                strVCardText = strVCardText + "WORK CITY=" + strWorkCity + "<br />";
                            }
                            string strWorkCountry = mapiContact.PhysicalAddresses.WorkAddress.Country;
                            if (!string.IsNullOrEmpty(strWorkCountry))
                            {
                                strVCardText = strVCardText + "WORK COUNTRY=" + strWorkCountry + "<br />";
                            }
                            string strWorkCountryCode = mapiContact.PhysicalAddresses.WorkAddress.CountryCode;
                            if (!string.IsNullOrEmpty(strWorkCountryCode))
                            {
                                strVCardText = strVCardText + "WORK COUNTRY CODE=" + strWorkCountryCode + "<br />";
                            }
                            string strWorkPostalCode = mapiContact.PhysicalAddresses.WorkAddress.PostalCode;
                            if (!string.IsNullOrEmpty(strWorkPostalCode))
                            {
                                strVCardText = strVCardText + "WORK POSTAL CODE=" + strWorkPostalCode + "<br />";
                            }
                            string strWorkPostOfficeBox = mapiContact.PhysicalAddresses.WorkAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(strWorkPostOfficeBox))
                            {
                                strVCardText = strVCardText + "WORK POST OFFICE BOX=" + strWorkPostOfficeBox + "<br />";
                            }
                            string strWorkState = mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(strWorkState))
                            {
                                strVCardText = strVCardText + "WORK STATE=" + strWorkState + "<br />";
                            }
                            string strWorkStreet = mapiContact.PhysicalAddresses.WorkAddress.Street;
                            if (!string.IsNullOrEmpty(strWorkStreet))
                            {
                                strVCardText = strVCardText + "WORK STREET=" + strWorkStreet + "<br />";
                            }
                            string strOtherAddress = mapiContact.PhysicalAddresses.OtherAddress.Address;
                            if (!string.IsNullOrEmpty(strOtherAddress))
                            {
                                strVCardText = strVCardText + "OTHER ADDRESS=" + strOtherAddress + "<br />";
                            }
                            string strOtherCity = mapiContact.PhysicalAddresses.OtherAddress.City;
                            if (!string.IsNullOrEmpty(strOtherCity))
                            {
                                strVCardText = strVCardText + "OTHER CITY=" + strOtherCity + "<br />";
                            }
                            string strOtherCountry = mapiContact.PhysicalAddresses.OtherAddress.Country;
                            if (!string.IsNullOrEmpty(strOtherCountry))
                            {
                                strVCardText = strVCardText + "OTHER COUNTRY=" + strOtherCountry + "<br />";
                            }
                            string strOtherCountryCode = mapiContact.PhysicalAddresses.OtherAddress.CountryCode;
                            if (!string.IsNullOrEmpty(strOtherCountryCode))
                            {
                                strVCardText = strVCardText + "OTHER COUNTRY CODE=" + strOtherCountryCode + "<br />";
                            }
                            string strOtherPostalCode = mapiContact.PhysicalAddresses.OtherAddress.PostalCode;
                            if (!string.IsNullOrEmpty(strOtherPostalCode))
                            {
                                strVCardText = strVCardText + "OTHER POSTAL CODE=" + strOtherPostalCode + "<br />";
                            }
                            string strOtherPostOfficeBox = mapiContact.PhysicalAddresses.OtherAddress.PostOfficeBox;
                            if (!string.IsNullOrEmpty(strOtherPostOfficeBox))
                            {
                                strVCardText = strVCardText + "OTHER POST OFFICE BOX=" + strOtherPostOfficeBox + "<br />";
                            }
                            string strOtherState = mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                            if (!string.IsNullOrEmpty(strOtherState))
                            {
                                strVCardText = strVCardText + "OTHER STATE=" + strOtherState + "<br />";
                            }
                            string strOtherStreet = mapiContact.PhysicalAddresses.OtherAddress.Street;
                            if (!string.IsNullOrEmpty(strOtherStreet))
                            {
                                strVCardText = strVCardText + "OTHER STREET=" + strOtherStreet + "<br />";
                            }
                            // Up to three e-mail entries, each with a display name and an address
                            // that are checked on their own. So an entry can show a name without
                            // an address, or the other way round.
                            string strEmail1DisplayName = mapiContact.ElectronicAddresses.Email1.DisplayName;
                            if (!string.IsNullOrEmpty(strEmail1DisplayName))
                            {
                                strVCardText = strVCardText + "EMAIL 1 DISPLAY NAME=" + strEmail1DisplayName + "<br />";
                            }
                            string strEmail1EmailAddress = mapiContact.ElectronicAddresses.Email1.EmailAddress;
                            if (!string.IsNullOrEmpty(strEmail1EmailAddress))
                            {
                                strVCardText = strVCardText + "EMAIL 1 ADDRESS=" + strEmail1EmailAddress + "<br />";
                            }
                            string strEmail2DisplayName = mapiContact.ElectronicAddresses.Email2.DisplayName;
                            if (!string.IsNullOrEmpty(strEmail2DisplayName))
                            {
                                strVCardText = strVCardText + "EMAIL 2 DISPLAY NAME=" + strEmail2DisplayName + "<br />";
                            }
                            string strEmail2EmailAddress = mapiContact.ElectronicAddresses.Email2.EmailAddress;
                            if (!string.IsNullOrEmpty(strEmail2EmailAddress))
                            {
                                strVCardText = strVCardText + "EMAIL 2 ADDRESS=" + strEmail2EmailAddress + "<br />";
                            }
                            string strEmail3DisplayName = mapiContact.ElectronicAddresses.Email3.DisplayName;
                            if (!string.IsNullOrEmpty(strEmail3DisplayName))
                            {
                                strVCardText = strVCardText + "EMAIL 3 DISPLAY NAME=" + strEmail3DisplayName + "<br />";
                            }
                            string strEmail3EmailAddress = mapiContact.ElectronicAddresses.Email3.EmailAddress;
                            if (!string.IsNullOrEmpty(strEmail3EmailAddress))
                            {
                                strVCardText = strVCardText + "EMAIL 3 ADDRESS=" + strEmail3EmailAddress + "<br />";
                            }
                            // Phone numbers come from Telephones. The fax numbers in the middle of
                            // this run are read from ElectronicAddresses instead.
                            string strAssistantTelephoneNumber = mapiContact.Telephones.AssistantTelephoneNumber;
                            if (!string.IsNullOrEmpty(strAssistantTelephoneNumber))
                            {
                                strVCardText = strVCardText + "ASSISTANT TELEPHONE NUMBER=" + strAssistantTelephoneNumber + "<br />";
                            }
                            string strBusiness2TelephoneNumber = mapiContact.Telephones.Business2TelephoneNumber;
                            if (!string.IsNullOrEmpty(strBusiness2TelephoneNumber))
                            {
                                strVCardText = strVCardText + "BUSINESS 2 TELEPHONE NUMBER=" + strBusiness2TelephoneNumber + "<br />";
                            }
                            string strBusinessTelephoneNumber = mapiContact.Telephones.BusinessTelephoneNumber;
                            if (!string.IsNullOrEmpty(strBusinessTelephoneNumber))
                            {
                                strVCardText = strVCardText + "BUSINESS TELEPHONE NUMBER=" + strBusinessTelephoneNumber + "<br />";
                            }
                            string strCallbackTelephoneNumber = mapiContact.Telephones.CallbackTelephoneNumber;
                            if (!string.IsNullOrEmpty(strCallbackTelephoneNumber))
                            {
                                strVCardText = strVCardText + "CALLBACK TELEPHONE NUMBER=" + strCallbackTelephoneNumber + "<br />";
                            }
                            // The home and business fax numbers sit under ElectronicAddresses, not
                            // Telephones, which is why they are read from a different object than
                            // the phone numbers around them.
                            string hFax = mapiContact.ElectronicAddresses.HomeFax.FaxNumber;
                            if (!string.IsNullOrEmpty(hFax))
                            {
                                strVCardText = strVCardText + "HOME FAX NUMBER=" + hFax + "<br />";
                            }
                            string bFax = mapiContact.ElectronicAddresses.BusinessFax.FaxNumber;
                            if (!string.IsNullOrEmpty(bFax))
                            {
                                strVCardText = strVCardText + "BUSINESS FAX NUMBER=" + bFax + "<br />";
                            }
                            string strCarTelephoneNumber = mapiContact.Telephones.CarTelephoneNumber;
                            if (!string.IsNullOrEmpty(strCarTelephoneNumber))
                            {
                                strVCardText = strVCardText + "CAR TELEPHONE NUMBER=" + strCarTelephoneNumber + "<br />";
                            }
                            string strCompanyMainTelephoneNumber = mapiContact.Telephones.CompanyMainTelephoneNumber;
                            if (!string.IsNullOrEmpty(strCompanyMainTelephoneNumber))
                            {
                                strVCardText = strVCardText + "MAIN COMPANY TELEPHONE NUMBER=" + strCompanyMainTelephoneNumber + "<br />";
                            }
                            string strHome2TelephoneNumber = mapiContact.Telephones.Home2TelephoneNumber;
                            if (!string.IsNullOrEmpty(strHome2TelephoneNumber))
                            {
                                strVCardText = strVCardText + "HOME 2 TELEPHONE NUMBER=" + strHome2TelephoneNumber + "<br />";
                            }
                            string strHomeTelephoneNumber = mapiContact.Telephones.HomeTelephoneNumber;
                            if (!string.IsNullOrEmpty(strHomeTelephoneNumber))
                            {
                                strVCardText = strVCardText + "HOME TELEPHONE NUMBER=" + strHomeTelephoneNumber + "<br />";
                            }
                            string strIsdnNumber = mapiContact.Telephones.IsdnNumber;
                            if (!string.IsNullOrEmpty(strIsdnNumber))
                            {
                                strVCardText = strVCardText + "ISDN NUMBER=" + strIsdnNumber + "<br />";
                            }
                            string strMobileTelephoneNumber = mapiContact.Telephones.MobileTelephoneNumber;
                            if (!string.IsNullOrEmpty(strMobileTelephoneNumber))
                            {
                                strVCardText = strVCardText + "MOBILE TELEPHONE NUMBER=" + strMobileTelephoneNumber + "<br />";
                            }
                            string strOtherTelephoneNumber = mapiContact.Telephones.OtherTelephoneNumber;
                            if (!string.IsNullOrEmpty(strOtherTelephoneNumber))
                            {
                                strVCardText = strVCardText + "OTHER TELEPHONE NUMBER=" + strOtherTelephoneNumber + "<br />";
                            }
                            string strPagerTelephoneNumber = mapiContact.Telephones.PagerTelephoneNumber;
                            if (!string.IsNullOrEmpty(strPagerTelephoneNumber))
                            {
                                strVCardText = strVCardText + "PAGER TELEPHONE NUMBER=" + strPagerTelephoneNumber + "<br />";
                            }
                            string strPrimaryTelephoneNumber = mapiContact.Telephones.PrimaryTelephoneNumber;
                            if (!string.IsNullOrEmpty(strPrimaryTelephoneNumber))
                            {
                                strVCardText = strVCardText + "PRIMARY TELEPHONE NUMBER=" + strPrimaryTelephoneNumber + "<br />";
                            }
                            string strRadioTelephoneNumber = mapiContact.Telephones.RadioTelephoneNumber;
                            if (!string.IsNullOrEmpty(strRadioTelephoneNumber))
                            {
                                strVCardText = strVCardText + "RADIO TELEPHONE NUMBER=" + strRadioTelephoneNumber + "<br />";
                            }
                            string strTelexNumber = mapiContact.Telephones.TelexNumber;
                            if (!string.IsNullOrEmpty(strTelexNumber))
                            {
                                strVCardText = strVCardText + "TELEX NUMBER=" + strTelexNumber + "<br />";
                            }
                            string strTtyTddPhoneNumber = mapiContact.Telephones.TtyTddPhoneNumber;
                            if (!string.IsNullOrEmpty(strTtyTddPhoneNumber))
                            {
                                strVCardText = strVCardText + "TTY TDD PHONE NUMBER=" + strTtyTddPhoneNumber + "<br />";
                            }
                            // Initials and nickname come from NameInfo, as the display name does,
                            // but they are added last. They appear at the end of the summary.
                            string strInitials = mapiContact.NameInfo.Initials;
                            if (!string.IsNullOrEmpty(strInitials))
                            {
                                strVCardText = strVCardText + "INITIALS=" + strInitials + "<br />";
                            }
                            string strNickname = mapiContact.NameInfo.Nickname;
                            if (!string.IsNullOrEmpty(strNickname))
                            {
                                strVCardText = strVCardText + "NICKNAME=" + strNickname + "<br />";
                            }

                            // The calendar and task branches use this same file name too, so only
                            // one summary file exists at a time and each preview replaces it.
                            var tmpContactFile = tempPath + "tmpContact.html";
                            // Any existing summary is deleted before writing. An exception from
                            // the delete or the write goes to the outer catch, and the browser is
                            // not moved.
                            if (File.Exists(tmpContactFile))
                            {
                                File.Delete(tmpContactFile);
                            }

                            using (StreamWriter writer = new StreamWriter(tmpContactFile, false, Encoding.UTF8))
                            {
                                // The summary text is sanitized too, because its values come
                                // straight from the contact, and any markup inside them would
                                // otherwise reach the browser.
                                writer.Write(htmlSanitizer.Sanitize(strVCardText));
                                writer.Close();
                            }

                            // The empty string acts as a marker: it is replaced with the frameset
                            // path inside the try. The check further down then only navigates if
                            // that path was set and the file is there.
                            string strXmlPath = "";
                            // The page has two rows: the top half holds the contact summary and
                            // the rest holds the body file. This wrapper page is not sanitized,
                            // because it holds only these two frame links.
                            string strPre = "<html><frameset rows=\"50%,*\">";
                            strPre = strPre + "<frame src=\"" + new Uri(tmpContactFile).AbsoluteUri + "\" />";
                            strPre = strPre + "<frame src=\"" + new Uri(tmpMessage).AbsoluteUri + "\" />";
                            strPre += "</frameset></html>";

                            // Failures here are swallowed. The path is set before the delete, so
                            // the existence check below decides whether anything is shown. An
                            // older frameset file left in place would still pass that check.
                            try
                            {
                                strXmlPath = tempPath + "tmpTransform.html";
                                if (File.Exists(strXmlPath))
                                {
                                    File.Delete(strXmlPath);
                                }
                                using (StreamWriter writer = new StreamWriter(strXmlPath, false, Encoding.UTF8))
                                {
                                    writer.Write(strPre);
                                    writer.Close();
                                }
                            }
                            catch { }

                            // The browser moves only when the frameset file exists. Otherwise it
                            // keeps showing the previous page.
                            if (strXmlPath != "" && File.Exists(strXmlPath))
                            {
                                previewBrowser.Url = new Uri(strXmlPath);
                            }
                        }
                        #endregion

                        #region Read Calender x item
                        else if (msgMessage.MessageClass.ToLower().Contains("calendar") || msgMessage.MessageClass.ToLower().Contains("appointment"))
                        {
                            // Handles classes that contain "calendar" or "appointment", such as
                            // "IPM.Appointment". It builds the same kind of label list as the
                            // contact branch, but with fewer fields.
                            string strMetaData = "";
                            // A converted item that is not a MapiCalendar makes the cast throw,
                            // and the outer catch reports it.
                            MapiCalendar Calendar = (MapiCalendar)msgMessage.ToMapiMessageItem();
                            DateTime strStart = Calendar.StartDate;
                            DateTime strStartDate = Calendar.StartDate;
                            // The start date is formatted by DateTime.ToString, which uses the
                            // current culture. So the text shown follows the machine's regional
                            // settings.
                            string strDate = strStartDate.ToString();

                            if (!string.IsNullOrEmpty(strDate))
                            {
                                strMetaData = strMetaData + "START=" + strDate + "<br />";
                            }
                            DateTime strEnd = Calendar.EndDate;
                            DateTime strEndDate = Calendar.EndDate;
                            // The end date is formatted the same way as the start, with the
                            // current culture.
                            string strEndD = strEndDate.ToString();

                            if (!string.IsNullOrEmpty(strEndD))
                            {
                                strMetaData = strMetaData + "END=" + strEndD + "<br />";
                            }
                            // Location and subject are added only when they hold text. Both the
                            // null test and the empty test have to pass.
                            if (Calendar.Location != null)
                            {
                                string strLocation = Calendar.Location;
                                if (!string.IsNullOrEmpty(strLocation))
                                {
                                    strMetaData = strMetaData + "LOCATION=" + strLocation + "<br />";
                                }
                            }

                            if (Calendar.Subject != null)
                            {
                                string strSubject = Calendar.Subject;
                                if (!string.IsNullOrEmpty(strSubject))
                                {
                                    strMetaData = strMetaData + "SUBJECT=" + strSubject + "<br />";
                                }
                            }
                           
                            // This is the same summary file name the contact branch uses, so this
                            // branch replaces whatever summary was there before.
                            var tmpCalendarFile = tempPath + "tmpContact.html";

                            if (File.Exists(tmpCalendarFile))
                            {
                                File.Delete(tmpCalendarFile);
                            }

                            using (StreamWriter writer = new StreamWriter(tmpCalendarFile, false, Encoding.UTF8))
                            {
                                // The calendar values are sanitized before writing, like the
                                // contact summary.
                                writer.Write(htmlSanitizer.Sanitize(strMetaData));
                                writer.Close();
                            }

                            string XmlPath = "";
                            // The same two-row frameset as for contacts: summary on top, body file
                            // below.
                            string strHTML = "<html><frameset rows=\"50%,*\">";
                            strHTML = strHTML + "<frame src=\"" + new Uri(tmpCalendarFile).AbsoluteUri + "\" />";
                            strHTML = strHTML + "<frame src=\"" + new Uri(tmpMessage).AbsoluteUri + "\" />";
                            strHTML += "</frameset></html>";

                            // As in the contact branch, write errors are swallowed. The existence
                            // check below decides whether the browser moves.
                            try
                            {
                                XmlPath = tempPath + "tmpTransform.html";
                                if (File.Exists(XmlPath))
                                {
                                    File.Delete(XmlPath);
                                }
                                using (StreamWriter writer = new StreamWriter(XmlPath, false, Encoding.UTF8))
                                {
                                    writer.Write(strHTML);
                                    writer.Close();
                                }
                            }
                            catch { }
                            // The browser stays on the previous page if the frameset file is not
                            // there.
                            if (XmlPath != "" && File.Exists(XmlPath))
                            {
                                previewBrowser.Url = new Uri(XmlPath);
                            }
                        }
                        #endregion

                        #region read task x item
                        else if (msgMessage.MessageClass.ToLower().Contains("task"))
                        {
                            // Handles classes that contain "task", such as "IPM.Task". It lists
                            // the start date, the due date and the subject.
                            string strMetaData = "";
                            // A converted item that is not a MapiTask makes the cast throw, and
                            // the outer catch reports it.
                            MapiTask mapiTask = (MapiTask)msgMessage.ToMapiMessageItem();
                            DateTime strStart = mapiTask.StartDate;
                            DateTime dtStartDate = mapiTask.StartDate;
                            // The start date is formatted with the current culture, as in the
                            // calendar branch.
                            string strDate = dtStartDate.ToString();

                            if (!string.IsNullOrEmpty(strDate))
                            {
                                strMetaData = strMetaData + "START=" + strDate + "<br />";
                            }
                            DateTime strDueDate = mapiTask.DueDate;
                            DateTime dtDueDate = mapiTask.DueDate;
                            // The due date is formatted the same way and added under the label
                            // "DUE".
                            string strDueD = dtDueDate.ToString();

                            if (!string.IsNullOrEmpty(strDueD))
                            {
                                strMetaData = strMetaData + "DUE=" + strDueD + "<br />";
                            }

                            // The subject is added only when it is neither null nor empty.
                            if (mapiTask.Subject != null)
                            {
                                string strSubject = mapiTask.Subject;
                                if (!string.IsNullOrEmpty(strSubject))
                                {
                                    strMetaData = strMetaData + "SUBJECT=" + strSubject + "<br />";
                                }
                            }

                            // Shares the summary file name with the contact and calendar branches,
                            // so it replaces that file.
                            string tmpTaskFile = tempPath + "tmpContact.html";

                            if (File.Exists(tmpTaskFile))
                            {
                                File.Delete(tmpTaskFile);
                            }
                            using (StreamWriter writer = new StreamWriter(tmpTaskFile, false, Encoding.UTF8))
                            {
                                // The task values are sanitized before they are written, like the
                                // other summaries.
                                writer.Write(htmlSanitizer.Sanitize(strMetaData));
                                writer.Close();
                            }

                            var XmlPath = "";
                            // The same frameset layout: the task summary fills the top half and
                            // the body file fills the rest.
                            string strHTML = "<html><frameset rows=\"50%,*\">";
                            strHTML = strHTML + "<frame src=\"" + new Uri(tmpTaskFile).AbsoluteUri + "\" />";
                            strHTML = strHTML + "<frame src=\"" + new Uri(tmpMessage).AbsoluteUri + "\" />";
                            strHTML += "</frameset></html>";

                            // Write failures are swallowed here too, and the existence check below
                            // decides whether the browser moves.
                            try
                            {
                                XmlPath = tempPath + "tmpTransform.html";
                                if (File.Exists(XmlPath))
                                {
                                    File.Delete(XmlPath);
                                }
                                using (StreamWriter writer = new StreamWriter(XmlPath, false, Encoding.UTF8))
                                {
                                    writer.Write(strHTML);
                                    writer.Close();
                                }
                            }
                            catch { }
                            if (XmlPath != "" && File.Exists(XmlPath))
                            {
                                previewBrowser.Url = new Uri(XmlPath);
                            }
                        }
                        #endregion

                        #region just display it, dude.
                        else
                        {
                            // Any other class, such as an ordinary mail "IPM.Note", gets no
                            // summary. The browser opens the body file directly. tmpMessage always
                            // holds a path by this point, so the existence check is the test that
                            // matters.
                            if (tmpMessage != "" && File.Exists(tmpMessage))
                            {
                                previewBrowser.Url = new Uri(tmpMessage);
                            }
                        }
                        #endregion

                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    // Only the exception text is shown. The preview stays in whatever state it
                    // reached before the failure.
                    MessageBox.Show(ex.Message);
                }
            }
        }
    }
}
