using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// The message preview. Mono on Linux has no browser engine: its WebBrowser shows nothing and
	/// ignores Url. There, the page set through Url is also shown as text in a read-only box over the
	/// browser: HTML without its tags, and for the item list ProcessMessage writes for contacts,
	/// appointments and tasks (an XML file of &lt;item&gt; paths) the text of each listed file.
	/// </summary>
	public class PreviewBrowser : WebBrowser
	{
		private TextBox textView;

		public new Uri Url
		{
			get { return base.Url; }
			set
			{
				base.Url = value;
				if (Type.GetType("Mono.Runtime") == null)
				{
					return;
				}
				if (textView == null)
				{
					textView = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, BackColor = System.Drawing.Color.White };
					Controls.Add(textView);
				}
				textView.Text = PageText(value.LocalPath);
			}
		}

		private static string PageText(string path)
		{
			if (Path.GetExtension(path).Equals(".xml", StringComparison.OrdinalIgnoreCase))
			{
				return string.Join("\r\n", XDocument.Load(path).Root.Elements("item").Select(item => File.Exists(item.Value) ? PageText(item.Value) : ""));
			}
			string text = Regex.Replace(File.ReadAllText(path), @"<br\s*/?>|</p>|</div>", "\r\n", RegexOptions.IgnoreCase);
			return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}
	}
}
