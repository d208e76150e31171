// Stands in for MetroFramework (a styled WinForms control set): plain progress bar, tab control and tab page.
// Only the looks differ in the real library; here the standard controls do the work.
using System.Windows.Forms;

namespace MetroFramework
{
	public enum MetroColorStyle
	{
		Default,
		Black,
		White,
		Silver,
		Blue,
		Green,
		Lime,
		Teal,
		Orange,
		Brown,
		Pink,
		Magenta,
		Purple,
		Red,
		Yellow
	}
}

namespace MetroFramework.Controls
{
	public class MetroProgressBar : ProgressBar
	{
		public new MetroColorStyle Style { get; set; }
	}

	public class MetroTabControl : TabControl
	{
		public MetroColorStyle Style { get; set; }
	}

	public class MetroTabPage : TabPage
	{
		public bool HorizontalScrollbarBarColor { get; set; }

		public bool VerticalScrollbarBarColor { get; set; }
	}
}

// Namespaces the code imports but takes nothing from.
namespace MetroFramework.Forms
{
	public class Placeholder
	{
	}
}

namespace MetroFramework.Components
{
	public class Placeholder
	{
	}
}

namespace MetroFramework.Interfaces
{
	public class Placeholder
	{
	}
}

namespace MetroFramework.Fonts
{
	public class Placeholder
	{
	}
}

namespace MetroFramework.Drawing
{
	public class Placeholder
	{
	}
}
