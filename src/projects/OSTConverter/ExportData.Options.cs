/*
 * Event handlers for an export dialog that record the chosen export type and keep dependent
 * controls usable only when they apply. Radio buttons write a fixed category string to the shared
 * exportType field, and the format list view overwrites it, so whichever handler fires last
 * decides the value. The list view's check and selection handlers keep at most one row checked,
 * and that row follows the selection. Dispose releases the designer components before the base
 * form.
 */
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
		/// <summary>
		/// Each radio handler overwrites exportType with its category and disables optionPanel, so
		/// options from an earlier choice cannot carry over.
		/// </summary>
		private void RadioButton1CheckedChanged(object sender, EventArgs e)
		{
			this.exportType = "settings";
			this.optionPanel.Enabled = false;
		}
		
		void RadioButton2CheckedChanged(object sender, EventArgs e)
		{
			this.exportType = "contacts";
			this.optionPanel.Enabled = false;
		}
		
		void RadioButton5CheckedChanged(object sender, EventArgs e)
		{
			this.exportType = "journals";
			this.optionPanel.Enabled = false;
		}
		
		void RadioButton6CheckedChanged(object sender, EventArgs e)
		{
			this.exportType = "notes";
			this.optionPanel.Enabled = false;
		}
		
		void splitCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// The three controls follow splitCheckBox, so they are usable only while it is checked.
			if(this.splitCheckBox.Checked == true)
			{
				this.splitSizeLabel.Enabled = true;
				this.splitSizeComboBox.Enabled = true;
				this.hintLabel.Enabled = true;
			}
			else
			{
				this.splitSizeLabel.Enabled = false;
				this.splitSizeComboBox.Enabled = false;
				this.hintLabel.Enabled = false;
			}
		}
		
		void RadioButton9CheckedChanged(object sender, EventArgs e)
		{
			this.exportType = "appointments";
			this.optionPanel.Enabled = false;
		}
		
		void RadioButton10CheckedChanged(object sender, EventArgs e)
		{
			this.exportType = "mail";
			// Mail is the only radio category that leaves optionPanel usable.
			this.optionPanel.Enabled = true;
		}
		
		void buttonPanel_Paint(object sender, PaintEventArgs e)
		{
		}
		
		/// <summary>
		/// Checking a row makes it the selection and unchecks every other object, so at most one
		/// format stays checked; unchecking a row changes nothing here.
		/// </summary>
		void formatListView_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			OLVListItem item = e.Item as OLVListItem;
            if (item != null && e.Item.Checked)
            {
                this.formatListView.SelectedItem = item;
                ArrayList others = ObjectListView.EnumerableToArray(this.formatListView.Objects, true);
                others.Remove(item.RowObject);
                this.formatListView.UncheckObjects(others);
            }
		}
		
		/// <summary>
		/// Works like ItemChecked from the selection side: the selected row is checked and every
		/// other row is unchecked.
		/// </summary>
		void formatListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			OLVListItem item = this.formatListView.SelectedItem;
            if (item != null)
            {
                item.Checked = true;
	            ArrayList others = ObjectListView.EnumerableToArray(this.formatListView.Objects, true);
	            others.Remove(item.RowObject);
	            this.formatListView.UncheckObjects(others);
            }

            Object ob = this.formatListView.SelectedObject;
            // With no selection, exportType and the enabled state of optionPanel keep their
            // previous values.
            if (ob == null)
            {
                return;
            }
            // The cast throws InvalidCastException if the list holds any object that is not an
            // ExportDataOption.
            ExportDataOption opb = (ExportDataOption) ob;
            // The row's position picks the table id of the branch that writes its format; the PST row enables optionPanel.
            exportType = FormatBranch(opb);
            if (exportType == Strings.Table.Get(21000))
            {
                this.optionPanel.Enabled = true;
            }
            else
            {
                this.optionPanel.Enabled = false;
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
			// Components are released only on an explicit Dispose, not from a finalizer, while
			// base.Dispose runs in both cases.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
