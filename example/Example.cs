/*
 * A small demo window: a circular progress bar driven by a number box, and a control clipped to
 * rounded corners. The box allows -50 to 150, wider than the bar's default 0–100 range, so the
 * bar's own clamping decides what is drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Utilities;

namespace Example
{
	internal static class Program
	{
		/// <summary>
		/// Windows Forms needs the single-threaded apartment on the UI thread.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			var form = new Form { Text = "Example", ClientSize = new Size(320, 180) };
			var bar = new CircularProgressBar { Text = "Progress", Value = 25, Bounds = new Rectangle(20, 20, 120, 120) };
			var number = new NumericUpDown { Minimum = -50, Maximum = 150, Value = 25, Bounds = new Rectangle(20, 145, 120, 24) };
			// The decimal from the box is cast to float, the type of the bar's Value.
			number.ValueChanged += (sender, e) => bar.Value = (float)number.Value;
			var rounded = new RoundedControl { BackColor = Color.SteelBlue, Bounds = new Rectangle(170, 20, 120, 120) };
			// Set after Bounds so the path follows the 120×120 client area; with radius 20, each
			// corner arc spans a 40×40 square.
			rounded.Region = new Region(RoundedControl.CreateRoundedPath(rounded.ClientRectangle, 20));
			form.Controls.AddRange(new Control[] { bar, number, rounded });
			Application.Run(form);
		}
	}
}
