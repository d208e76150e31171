namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// Implemented by the main window. No caller uses a member of it.
	/// </summary>
	public interface SubformCallback
	{
	}
}
