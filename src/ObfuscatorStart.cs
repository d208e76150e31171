// Stand-in for the obfuscator's start-up call: the original ran its own initialiser here.
// Nothing in the program depends on an effect of it, so it does nothing.
namespace WksEhOqq5WM39NdJ8L
{
	public static class vsbFmcaNjKD64Jg81R
	{
		public static void OwVN5sOzoXBQ1() { }
	}
}
