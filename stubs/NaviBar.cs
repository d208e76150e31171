// Stands in for Guifreaks.NavigationBar (an Outlook-style band bar): a NaviBar holds NaviBands, shows the active
// band's client area and one header button per band; clicking a button makes its band active.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Guifreaks.NavigationBar
{
	public class NaviBandEventArgs : EventArgs
	{
		public NaviBandEventArgs(NaviBand newActiveBand)
		{
			NewActiveBand = newActiveBand;
		}

		public NaviBand NewActiveBand { get; private set; }
	}

	public class NaviBand : Control
	{
		public NaviBand()
		{
			ClientArea = new Panel();
			ClientArea.Dock = DockStyle.Fill;
			Controls.Add(ClientArea);
			Dock = DockStyle.Fill;
		}

		public Panel ClientArea { get; private set; }
	}

	public class NaviBar : Control
	{
		private readonly List<NaviBand> bands = new List<NaviBand>();

		private readonly Panel buttonPanel = new Panel();

		private readonly Panel bandPanel = new Panel();

		private readonly Label titleLabel = new Label();

		private NaviBand activeBand;

		public event EventHandler<NaviBandEventArgs> ActiveBandChanged;

		public NaviBar()
		{
			bandPanel.Dock = DockStyle.Fill;
			titleLabel.Dock = DockStyle.Top;
			titleLabel.Height = 24;
			titleLabel.TextAlign = ContentAlignment.MiddleLeft;
			titleLabel.Font = new Font(titleLabel.Font, FontStyle.Bold);
			buttonPanel.Dock = DockStyle.Bottom;
			buttonPanel.Height = 0;
			Controls.Add(bandPanel);
			Controls.Add(titleLabel);
			Controls.Add(buttonPanel);
		}

		public IList<NaviBand> Bands
		{
			get { return bands.AsReadOnly(); }
		}

		public void AddBand(NaviBand band)
		{
			bands.Add(band);
			Button button = new Button();
			button.Text = band.Text;
			button.Dock = DockStyle.Top;
			button.Height = 28;
			button.TextAlign = ContentAlignment.MiddleLeft;
			button.Click += delegate { ActiveBand = band; };
			band.TextChanged += delegate
			{
				button.Text = band.Text;
				if (band == activeBand)
				{
					titleLabel.Text = band.Text;
				}
			};
			buttonPanel.Controls.Add(button);
			buttonPanel.Controls.SetChildIndex(button, 0);
			buttonPanel.Height = bands.Count * button.Height;
			band.Visible = false;
			bandPanel.Controls.Add(band);
			if (activeBand == null)
			{
				ActiveBand = band;
			}
		}

		public NaviBand ActiveBand
		{
			get { return activeBand; }
			set
			{
				if (value == activeBand)
				{
					return;
				}
				activeBand = value;
				foreach (NaviBand band in bands)
				{
					band.Visible = band == value;
				}
				titleLabel.Text = value == null ? "" : value.Text;
				OnActiveBandChanged(new NaviBandEventArgs(value));
			}
		}

		protected virtual void OnActiveBandChanged(NaviBandEventArgs e)
		{
			if (ActiveBandChanged != null)
			{
				ActiveBandChanged(this, e);
			}
		}
	}
}
