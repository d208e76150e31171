/*
 * Enables visual styles, then runs the converter window, given a new Product and the table's text
 * for 8514, until it closes.
 */
using System;
using System.Windows.Forms;
using QuameDor.projects.OSTConverter;

namespace QuameDor
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new OSTConverter(new Product(), yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(8514)));
		}
	}
}
