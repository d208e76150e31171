using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuameDor.projects.OSTConverter
{
	/// <summary>
	/// A small modal window that shows a worker's progress. The worker calls the IProgressCallback
	/// members from a pool thread, possibly before the window is shown; each call is carried over to
	/// the UI thread, and calls made before the window is shown run when it is. End closes the window,
	/// so ShowDialog returns. The abort button sets IsAborting.
	/// </summary>
	public class ProgressWindow : Form, IProgressCallback
	{
		private readonly object sync = new object();

		private readonly List<MethodInvoker> pending = new List<MethodInvoker>();

		private bool shown;

		private volatile bool aborting;

		private Label statusLabel;

		private ProgressBar progressBar;

		private Button abortButton;

		public ProgressWindow()
		{
			InitializeComponent();
		}

		public bool IsAborting
		{
			get { return aborting; }
		}

		public void Begin(int minimum, int maximum)
		{
			Run(delegate
			{
				progressBar.Minimum = minimum;
				progressBar.Maximum = Math.Max(minimum, maximum);
				progressBar.Value = progressBar.Minimum;
			});
		}

		public void SetText(string text)
		{
			Run(delegate { statusLabel.Text = text; });
		}

		public void StepTo(int value)
		{
			Run(delegate { progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum); });
		}

		public void End()
		{
			Run(Close);
		}

		private void Run(MethodInvoker action)
		{
			lock (sync)
			{
				if (!shown)
				{
					pending.Add(action);
					return;
				}
			}
			if (InvokeRequired)
			{
				BeginInvoke(action);
			}
			else
			{
				action();
			}
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			MethodInvoker[] early;
			lock (sync)
			{
				shown = true;
				early = pending.ToArray();
				pending.Clear();
			}
			foreach (MethodInvoker action in early)
			{
				action();
			}
		}

		private void abortButton_Click(object sender, EventArgs e)
		{
			aborting = true;
			abortButton.Enabled = false;
		}

		private void InitializeComponent()
		{
			statusLabel = new Label();
			progressBar = new ProgressBar();
			abortButton = new Button();
			SuspendLayout();
			statusLabel.AutoEllipsis = true;
			statusLabel.Location = new Point(12, 12);
			statusLabel.Size = new Size(396, 36);
			progressBar.Location = new Point(12, 54);
			progressBar.Size = new Size(396, 20);
			abortButton.Location = new Point(333, 84);
			abortButton.Size = new Size(75, 25);
			abortButton.Text = "Abort";
			abortButton.Click += abortButton_Click;
			ClientSize = new Size(420, 120);
			Controls.Add(statusLabel);
			Controls.Add(progressBar);
			Controls.Add(abortButton);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			ResumeLayout(false);
		}
	}
}
