// Stands in for ObjectListView (namespace BrightIdeasSoftware), a ListView that shows model objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
	public class ObjectListView : ListView, ISupportInitialize
	{
		public enum ColumnSelectBehaviour
		{
			None,
			InlineMenu,
			Submenu,
			ModelDialog
		}

		private readonly ArrayList objects = new ArrayList();

		private readonly Dictionary<object, OLVListItem> rows = new Dictionary<object, OLVListItem>();

		// Rows are served from the object list in virtual mode, as FastObjectListView does.
		public ObjectListView()
		{
			VirtualMode = true;
		}

		public List<OLVColumn> AllColumns { get; } = new List<OLVColumn>();

		/// <summary>
		/// These view settings are only stored and nothing in this stub reads them. ObjectListView
		/// applies them, for example row height, filtering, highlight colours and header styling.
		/// </summary>
		public bool CellEditUseWholeCell { get; set; }

		public string CheckedAspectName { get; set; }

		public bool HeaderUsesThemes { get; set; }

		public bool HeaderWordWrap { get; set; }

		public Color HighlightBackgroundColor { get; set; }

		public Color HighlightForegroundColor { get; set; }

		public bool IncludeColumnHeadersInCopy { get; set; }

		public int RowHeight { get; set; }

		public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

		public bool ShowImagesOnSubItems { get; set; }

		public bool UseSubItemCheckBoxes { get; set; }

		public bool UseExplorerTheme { get; set; }

		public bool UseFiltering { get; set; }

		public IEnumerable Objects
		{
			get { return objects; }
		}

		public object SelectedObject
		{
			get
			{
				OLVListItem item = SelectedItem;
				return item == null ? null : item.RowObject;
			}
		}

		public OLVListItem SelectedItem
		{
			get
			{
				if (SelectedIndices.Count == 0)
				{
					return null;
				}
				return RowAt(SelectedIndices[0]);
			}
			set
			{
				SelectedIndices.Clear();
				if (value != null)
				{
					int index = objects.IndexOf(value.RowObject);
					if (index >= 0)
					{
						SelectedIndices.Add(index);
						FocusedItem = RowAt(index);
					}
				}
			}
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		public int GetItemCount()
		{
			return objects.Count;
		}

		public void AddObject(object modelObject)
		{
			AddObjects(new object[] { modelObject });
		}

		public void AddObjects(ICollection modelObjects)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate { AddObjects(modelObjects); });
				return;
			}
			objects.AddRange(modelObjects);
			UpdateSize();
		}

		public void ClearObjects()
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)ClearObjects);
				return;
			}
			SelectedIndices.Clear();
			objects.Clear();
			rows.Clear();
			UpdateSize();
		}

		public void RefreshObject(object modelObject)
		{
			if (InvokeRequired)
			{
				Invoke((MethodInvoker)delegate { RefreshObject(modelObject); });
				return;
			}
			OLVListItem item;
			if (modelObject != null && rows.TryGetValue(modelObject, out item))
			{
				FillRow(item);
			}
			int index = objects.IndexOf(modelObject);
			if (index >= 0 && index < VirtualListSize)
			{
				RedrawItems(index, index, true);
			}
		}

		public void UncheckObjects(IEnumerable modelObjects)
		{
			foreach (object modelObject in modelObjects)
			{
				int index = objects.IndexOf(modelObject);
				if (index >= 0)
				{
					RowAt(index).Checked = false;
					PropertyInfo property = CheckedProperty(modelObject);
					if (property != null)
					{
						property.SetValue(modelObject, false, null);
					}
				}
			}
		}

		public static ArrayList EnumerableToArray(IEnumerable collection, bool alwaysCreate)
		{
			if (!alwaysCreate && collection is ArrayList)
			{
				return (ArrayList)collection;
			}
			ArrayList list = new ArrayList();
			foreach (object item in collection)
			{
				list.Add(item);
			}
			return list;
		}

		// Rows are made once per object and kept, so a row's check state and identity last.
		private OLVListItem RowAt(int index)
		{
			object modelObject = objects[index];
			OLVListItem item;
			if (!rows.TryGetValue(modelObject, out item))
			{
				item = new OLVListItem(modelObject);
				FillRow(item);
				PropertyInfo property = CheckedProperty(modelObject);
				if (property != null)
				{
					item.Checked = (bool)property.GetValue(modelObject, null);
				}
				rows[modelObject] = item;
			}
			return item;
		}

		// Mono's ListView sizes columns by walking Items, which fails in virtual mode, so the widths are measured here.
		public new void AutoResizeColumns(ColumnHeaderAutoResizeStyle headerAutoResize)
		{
			if (headerAutoResize == ColumnHeaderAutoResizeStyle.None)
			{
				return;
			}
			foreach (ColumnHeader column in Columns)
			{
				int width = TextRenderer.MeasureText(column.Text, Font).Width;
				OLVColumn olvColumn = column as OLVColumn;
				if (headerAutoResize == ColumnHeaderAutoResizeStyle.ColumnContent && olvColumn != null)
				{
					width = 0;
					foreach (object modelObject in objects)
					{
						width = Math.Max(width, TextRenderer.MeasureText(olvColumn.GetStringValue(modelObject), Font).Width);
					}
				}
				column.Width = width + 12;
			}
		}

		// A row's check state is kept in the object's bool property named by CheckedAspectName, when it has one.
		private PropertyInfo CheckedProperty(object modelObject)
		{
			if (modelObject == null || string.IsNullOrEmpty(CheckedAspectName))
			{
				return null;
			}
			return modelObject.GetType().GetProperty(CheckedAspectName, typeof(bool));
		}

		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			OLVListItem item = e.Item as OLVListItem;
			PropertyInfo property = item == null ? null : CheckedProperty(item.RowObject);
			if (property != null)
			{
				property.SetValue(item.RowObject, item.Checked, null);
			}
			base.OnItemChecked(e);
		}

		private void FillRow(OLVListItem item)
		{
			item.SubItems.Clear();
			for (int i = 0; i < Columns.Count; i++)
			{
				OLVColumn column = Columns[i] as OLVColumn;
				string text = column == null ? "" : column.GetStringValue(item.RowObject);
				if (i == 0)
				{
					item.Text = text;
				}
				else
				{
					item.SubItems.Add(text);
				}
				if (i == 0 && column != null && column.ImageGetter != null)
				{
					object image = column.ImageGetter(item.RowObject);
					// Only an int index or a string key is used here, so an Image returned by the
					// getter is ignored. ObjectListView accepts and draws an Image too.
					if (image is int)
					{
						item.ImageIndex = (int)image;
					}
					else if (image is string)
					{
						item.ImageKey = (string)image;
					}
				}
			}
			if (Columns.Count == 0)
			{
				item.Text = Convert.ToString(item.RowObject);
			}
		}

		private void UpdateSize()
		{
			VirtualListSize = objects.Count;
			Invalidate();
		}

		protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
		{
			e.Item = RowAt(e.ItemIndex);
			base.OnRetrieveVirtualItem(e);
		}

		// Sub-item images are drawn here, since a plain ListView draws images in the first column only.
		protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
		{
			e.DrawDefault = true;
			base.OnDrawColumnHeader(e);
		}

		protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
		{
			OLVColumn column = Columns[e.ColumnIndex] as OLVColumn;
			OLVListItem item = e.Item as OLVListItem;
			if (e.ColumnIndex == 0 || column == null || column.ImageGetter == null || item == null || SmallImageList == null)
			{
				e.DrawDefault = true;
				return;
			}
			object image = column.ImageGetter(item.RowObject);
			Rectangle bounds = e.Bounds;
			bool selected = item.Selected;
			e.Graphics.FillRectangle(selected ? SystemBrushes.Highlight : new SolidBrush(BackColor), bounds);
			int index = image is string ? SmallImageList.Images.IndexOfKey((string)image) : image is int ? (int)image : -1;
			if (index >= 0 && index < SmallImageList.Images.Count)
			{
				Size size = SmallImageList.ImageSize;
				e.Graphics.DrawImage(SmallImageList.Images[index], bounds.X + 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
				bounds.X += size.Width + 4;
				bounds.Width -= size.Width + 4;
			}
			TextRenderer.DrawText(e.Graphics, e.SubItem.Text, Font, bounds, selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			FillFreeSpace();
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			FillFreeSpace();
			foreach (ColumnHeader column in Columns)
			{
				if (column.Index > 0 && column is OLVColumn && ((OLVColumn)column).ImageGetter != null)
				{
					OwnerDraw = true;
				}
			}
		}

		// A column with FillsFreeSpace takes the width the other columns leave.
		private void FillFreeSpace()
		{
			OLVColumn filler = null;
			int used = 0;
			foreach (ColumnHeader column in Columns)
			{
				OLVColumn olvColumn = column as OLVColumn;
				// Only the first column with FillsFreeSpace is widened, and any later one counts
				// as used width. ObjectListView shares the free space among all such columns.
				if (filler == null && olvColumn != null && olvColumn.FillsFreeSpace)
				{
					filler = olvColumn;
				}
				else
				{
					used += column.Width;
				}
			}
			int free = ClientSize.Width - used - 4;
			if (filler != null && free > 20)
			{
				filler.Width = free;
			}
		}
	}

	public class FastObjectListView : ObjectListView
	{
	}

	public delegate object ImageGetterDelegate(object rowObject);

	public class OLVColumn : ColumnHeader
	{
		public string AspectName { get; set; }

		public bool FillsFreeSpace { get; set; }

		/// <summary>
		/// ButtonMaxWidth, Groupable, HeaderCheckBoxUpdatesRowCheckBoxes and HeaderForeColor are
		/// only stored and have no effect in this stub, unlike in ObjectListView.
		/// </summary>
		public int ButtonMaxWidth { get; set; }

		public bool Groupable { get; set; }

		public bool HeaderCheckBoxUpdatesRowCheckBoxes { get; set; }

		public Color HeaderForeColor { get; set; }

		private ImageGetterDelegate imageGetter;

		public ImageGetterDelegate ImageGetter
		{
			get { return imageGetter; }
			set
			{
				imageGetter = value;
				if (value != null && Index > 0 && ListView != null)
				{
					ListView.OwnerDraw = true;
				}
			}
		}

		// The value shown is the row object's property (or field) named by AspectName; a name it lacks shows nothing.
		public string GetStringValue(object rowObject)
		{
			if (rowObject == null || string.IsNullOrEmpty(AspectName))
			{
				return "";
			}
			Type type = rowObject.GetType();
			// A dotted AspectName is looked up as a single member name here, so it shows nothing.
			// ObjectListView follows such a name through the nested members.
			PropertyInfo property = type.GetProperty(AspectName);
			if (property != null)
			{
				return Convert.ToString(property.GetValue(rowObject, null));
			}
			FieldInfo field = type.GetField(AspectName);
			if (field != null)
			{
				return Convert.ToString(field.GetValue(rowObject));
			}
			return "";
		}
	}

	public class OLVListItem : ListViewItem
	{
		public OLVListItem(object rowObject)
		{
			RowObject = rowObject;
		}

		public object RowObject { get; private set; }
	}
}
