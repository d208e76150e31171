// Stand-in for the obfuscator's hidden-string table. The table's content is not in the repository,
// so every accessor returns the number it is given, as text, and decodes nothing. The four
// accessors the code uses are one table under four names: the other three hand on to CJdkwRS9Nb.
namespace yKQyQdEVjhVRvIFcnd
{
	public static class XWoH56IQXoxI0yxD5Q
	{
		public static string CJdkwRS9Nb(int n) { return n.ToString(); }
	}
}

namespace QuameDor
{
	public static class LanguageTxt
	{
		public static string GetText(int n) { return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(n); }
	}

	public static class StringResources
	{
		public static string Get(int n) { return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(n); }
	}

	public static class Strings
	{
		public static class Table
		{
			public static string Get(int n) { return yKQyQdEVjhVRvIFcnd.XWoH56IQXoxI0yxD5Q.CJdkwRS9Nb(n); }
		}
	}
}
