/*
 * Sets up the export form when it loads. It fills the format list with ten export choices, each
 * with a description, and marks only the first choice as checked. It then resets the selection and
 * filter state, sets the split size, and collects the tree's nodes into nodeList. Last, it records
 * which contact field name goes with which control name in mapControls.
 */
using QuameDor.projects.OSTConverter;
using System;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using Aspose.Email.Mapi;
using Aspose.Email.Clients;
using Aspose.Email.Clients.Exchange.WebService;
using Aspose.Email;
using Aspose.Email.Clients.Options;
using Exchange = Microsoft.Exchange.WebServices.Data;
using Aspose.Email.Clients.Imap;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData : System.Windows.Forms.Form
	{
		private void ExportData_Load(object e, System.EventArgs o)
		{

			// One variable is reused for every option: it is pointed at a new ExportDataOption
			// before each entry is filled in, so no two list entries share an object.
			ExportDataOption eShortcutOption = new ExportDataOption();
			// Only this PST entry sets exportcheck, so PST is the format that starts out checked.
			eShortcutOption.exportcheck = true;
			eShortcutOption.ExportOption = "        PST File";
			eShortcutOption.ExportDesc = "Export data to Microsoft Outlook PST format";
			// Entries are shown in the order they are added here, so PST comes first and Lotus
			// Notes comes last.
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        MSG File";
			eShortcutOption.ExportDesc = "Export data to Microsoft office standard format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        EML File";
			eShortcutOption.ExportDesc = "Export your eamils in Standard format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        EMLX File";
			eShortcutOption.ExportDesc = "Export your eamils in Standard format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        EML Apple File";
			eShortcutOption.ExportDesc = "Export mailbox to Apple Mail EML format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        MBOX File";
			eShortcutOption.ExportDesc = "Save emails in MBOX format.";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        HTML File";
			eShortcutOption.ExportDesc = "Export data to Standard format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        VCF File";
			eShortcutOption.ExportDesc = "Export contacts data in VCF format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        ICS File";
			eShortcutOption.ExportDesc = "Export calendar data to ICS format";
			this.ExportOptionsList.Add(eShortcutOption);
			eShortcutOption = new ExportDataOption();
			eShortcutOption.ExportOption = "        Lotus Notes File";
			eShortcutOption.ExportDesc = "Combined PST Converter supports IBM lotus notes";
			this.ExportOptionsList.Add(eShortcutOption);
			// The list view is filled in one call, after every option has been added.
			this.formatListView.AddObjects(this.ExportOptionsList);
			this.tabControl.SelectedTab = this.settingsTabPage;
			this.bSelectAll = false;
			// The filter starts as the literal expression 1==0, which is false.
			this.cApplyFilter = "1==0";
			this.exportButton.Enabled = true;
			// The selection handler is called directly with null sender and arguments, so its
			// dependent controls are updated for the initial state.
			this.formatListView_SelectedIndexChanged(null, null);
			// The first split size chosen is whichever entry FindString matches for "All Folders".
			this.splitSizeComboBox.SelectedIndex = this.splitSizeComboBox.FindString("All Folders");
			foreach (TreeNode oRootNode in this.treeView.Nodes)
			{
				// Each root node is passed along with nodeList, so nodes from every root tree end
				// up in the same list.
				BuildTreeNodeList(this.nodeList, oRootNode);
			}
			// This index replaces the one found by name above, so item 3 is the split size that
			// stays selected.
			this.splitSizeComboBox.SelectedIndex = 3;
			// The keys are contact field names and the values are control names. Several keys
			// share one control, for example both business phone fields map to BusinessPhone.
			mapControls.Add("ContactAddressPOBoxCheck", "POBoxCheck");
			mapControls.Add("ContactAccount", "AccountText");
			mapControls.Add("ContactBusinessAddress", "BusinessAddress");
			mapControls.Add("ContactBusinessFax", "BusinessFax");
			mapControls.Add("ContactBusinessPhone", "BusinessPhone");
			mapControls.Add("ContactBusinessPhone2", "BusinessPhone");
			mapControls.Add("ContactCallbackPhone", "CallbackPhone");
			mapControls.Add("ContactCarPhone", "CarPhone");
			mapControls.Add("ContactChildren", "ChildrenText");
			mapControls.Add("ContactCompany", "CompanyText");
			mapControls.Add("ContactCompanyMainPhone", "CompanyMainPhoneNumber");
			mapControls.Add("ContactCompleteName", "NameText");
			mapControls.Add("ContactDepartment", "DepartmentText");
			mapControls.Add("ContactEmail1Address", "EmailText");
			mapControls.Add("ContactEmail2Address", "EmailText");
			mapControls.Add("ContactJobTitle", "JobTitleText");
			mapControls.Add("ContactManager", "JobTitleText");
			mapControls.Add("ContactOtherAddress", "AddressBookOtherAddress");
			mapControls.Add("ContactPrimaryTelephoneNumber", "AddressBookPrimaryTelephoneNumber");
			mapControls.Add("ContactHomePhone", "AddressBookHomePhone");
			mapControls.Add("ContactMobilePhone", "AddressBookMobilePhone");
			mapControls.Add("ContactOtherPhone", "AddressBookOtherTelephoneNumber");
			mapControls.Add("ContactEmail3Address", "AddressBookEmailAddress3");
			mapControls.Add("ContactHobby", "Hobbies");
			mapControls.Add("ContactIMAddress", "InstantMessagingAddress");
			mapControls.Add("ContactLocation", "Location");
			mapControls.Add("ContactPersonalUrl", "PersonalHomePage");
			mapControls.Add("ContactReminderDate", "ReminderTime");
			// The assistant field is mapped to the SecretaryName control, and this is the last
			// pair added.
			mapControls.Add("ContactAssistant", "SecretaryName");
		}
	}
}
