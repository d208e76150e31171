using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using BrightIdeasSoftware;
using Microsoft.Win32;

namespace QuameDor.projects.OSTConverter
{
	public partial class ExportData : Form
	{
		private void RadioButton1CheckedChanged(object sender, EventArgs e)
		{
			this.uWEEV1EkK5 = "settings";
			this.l1XgohewvM.Enabled = false;
		}
		
		void RadioButton2CheckedChanged(object sender, EventArgs e)
		{
			this.uWEEV1EkK5 = "contacts";
			this.l1XgohewvM.Enabled = false;
		}
		
		void RadioButton5CheckedChanged(object sender, EventArgs e)
		{
			this.uWEEV1EkK5 = "journals";
			this.l1XgohewvM.Enabled = false;
		}
		
		void RadioButton6CheckedChanged(object sender, EventArgs e)
		{
			this.uWEEV1EkK5 = "notes";
			this.l1XgohewvM.Enabled = false;
		}
		
		void CheckBoxDateAgeCheckedChanged(object sender, EventArgs e)
		{
			// The three controls follow rAigWdgbH6, so they are usable only while it is checked.
			if(this.rAigWdgbH6.Checked == true)
			{
				this.KRBghbbpMZ.Enabled = true;
				this.sV4gBLDqOZ.Enabled = true;
				this.yueg9njX3D.Enabled = true;
			}
			else
			{
				this.KRBghbbpMZ.Enabled = false;
				this.sV4gBLDqOZ.Enabled = false;
				this.yueg9njX3D.Enabled = false;
			}
		}
		
		void RadioButton9CheckedChanged(object sender, EventArgs e)
		{
			this.uWEEV1EkK5 = "appointments";
			this.l1XgohewvM.Enabled = false;
		}
		
		void RadioButton10CheckedChanged(object sender, EventArgs e)
		{
			this.uWEEV1EkK5 = "mail";
			this.l1XgohewvM.Enabled = true;
		}
		
		void NavigationBar1Paint(object sender, PaintEventArgs e)
		{
		}
		
		/// <summary>
		/// Checking a row makes it the selection and unchecks every other row, so at most one
		/// export kind stays checked.
		/// </summary>
		void FastObjectListView1ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			OLVListItem item = e.Item as OLVListItem;
            if (item != null && e.Item.Checked)
            {
                this.jjlg5yPYDC.SelectedItem = item;
                ArrayList others = ObjectListView.EnumerableToArray(this.jjlg5yPYDC.Objects, true);
                // Objects holds model objects, so the row's RowObject is removed rather than the
                // list item itself.
                others.Remove(item.RowObject);
                this.jjlg5yPYDC.UncheckObjects(others);
            }
		}
		
		void FastObjectListView1SelectionChanged(object sender, EventArgs e)
		{
			// Selecting a row checks it and clears the others, keeping checks and selection in
			// step.
			OLVListItem item = this.jjlg5yPYDC.SelectedItem;
            if (item != null)
            {
                item.Checked = true;
	            ArrayList others = ObjectListView.EnumerableToArray(this.jjlg5yPYDC.Objects, true);
	            others.Remove(item.RowObject);
	            this.jjlg5yPYDC.UncheckObjects(others);
            }

            Object ob = this.jjlg5yPYDC.SelectedObject;
            // With no selection, uWEEV1EkK5 and the enabled state of l1XgohewvM keep their
            // previous values.
            if (ob == null)
            {
                return;
            }
            // Every object in the list must be an ExportDataOption, or this cast throws.
            ExportDataOption opb = (ExportDataOption) ob;
            // The row's position picks the table id of the branch that writes its format; the PST row enables l1XgohewvM.
            uWEEV1EkK5 = FormatBranch(opb);
            if (uWEEV1EkK5 == Strings.Table.Get(21000))
            {
                this.l1XgohewvM.Enabled = true;
            }
            else
            {
                this.l1XgohewvM.Enabled = false;
            }	
		}
		
		void BtnSelectDirClick(object sender, EventArgs e)
		{
		}
		
		void BtnOkClick(object sender, EventArgs e)
		{
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (rEDgFMKHqP != null) {
					rEDgFMKHqP.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
