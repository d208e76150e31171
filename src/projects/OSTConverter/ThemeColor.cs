using System.Drawing;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// The two colours ApplyTheme gives the window's buttons: fill and border.
	/// </summary>
	public static class ThemeColor
	{
		public static Color PrimaryColor { get; set; } = Color.FromArgb(0, 120, 215);

		public static Color SecondaryColor { get; set; } = Color.FromArgb(0, 84, 153);
	}
}
