namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// What a worker thread reports to a progress display: the range, the step reached and a status
	/// text; it also learns whether the user aborted, and ends the display with End.
	/// </summary>
	public interface IProgressCallback
	{
		void Begin(int minimum, int maximum);

		void SetText(string text);

		void StepTo(int value);

		bool IsAborting { get; }

		void End();
	}
}
