using System.Drawing;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// Keeps a small and a large image list in step: each file icon added goes into both at the same
	/// index.
	/// </summary>
	public class IconListManager
	{
		private readonly ImageList smallImageList;

		private readonly ImageList largeImageList;

		public IconListManager(ImageList smallImageList, ImageList largeImageList)
		{
			this.smallImageList = smallImageList;
			this.largeImageList = largeImageList;
		}

		/// <summary>
		/// Adds the icon the system associates with the file to both lists and returns its index.
		/// </summary>
		public int AddFileIcon(string filePath)
		{
			Icon icon = Icon.ExtractAssociatedIcon(filePath);
			smallImageList.Images.Add(icon);
			largeImageList.Images.Add(icon);
			return smallImageList.Images.Count - 1;
		}
	}
}
