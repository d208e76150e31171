using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// The message preview. Mono on Linux has no browser engine: its WebBrowser shows nothing and
	/// ignores Url. There, the page set through Url is also shown as text in a read-only box over the
	/// browser: HTML without its tags, and for the frameset ProcessMessage writes for contacts,
	/// appointments and tasks the text of each framed file.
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
			string text = File.ReadAllText(path);
			MatchCollection frames = Regex.Matches(text, "<frame src=\"([^\"]*)\"", RegexOptions.IgnoreCase);
			if (frames.Count > 0)
			{
				return string.Join("\r\n", frames.Cast<Match>().Select(frame => new Uri(frame.Groups[1].Value).LocalPath).Select(file => File.Exists(file) ? PageText(file) : ""));
			}
			text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>", "\r\n", RegexOptions.IgnoreCase);
			return WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", "")).Replace("\r\n", "\n").Replace("\n", "\r\n");
		}
	}
}
