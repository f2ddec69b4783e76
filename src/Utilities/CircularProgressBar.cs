/*
 * Draws a circular progress ring with its value as centred text and the control's Text as a
 * smaller caption under it. The Value, Minimum and Maximum setters keep the progress inside the
 * range, store it in ProgressArgs and call Invalidate, and OnPaint turns that state into two arcs
 * and two strings. A clamped assignment to Value raises a one-shot flag, which the next paint
 * shows as an extra marker after the number and then clears.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Utilities
{
	internal sealed class CircularProgressBar : Control
	{
		private Graphics gp;
		/// <summary>
		/// Suffix added to the number on the paint after a clamped assignment.
		/// </summary>
		private string ClampMarker;
		private float _Minimum;
		/// <summary>
		/// Backs Animated, and chooses between the number with a percent sign and the bare number.
		/// </summary>
		private bool ShowPercentage;
		private Color _ProgressColor;
		private a.MonoFlat_TrackBar.ProgressState ProgressArgs;

		public bool Animated
		{
			get
			{
				return ShowPercentage;
			}
			set
			{
				ShowPercentage = value;
			}
		}

		public float Value
		{
			get
			{
				return ProgressArgs.Progress;
			}
			set
			{
				// Out-of-range values are clamped and flagged so the next paint appends the
				// clamp marker to the number.
				if (value > Maximum)
				{
					value = Maximum;
					ClampMarker = "%";
					ProgressArgs.ShowClampMarker = true;
					Invalidate();
				}
				else if (value < Minimum)
				{
					value = Minimum;
					ClampMarker = "%";
					ProgressArgs.ShowClampMarker = true;
					Invalidate();
				}

				ProgressArgs.Progress = value;
				Invalidate();
			}
		}

		public float Minimum
		{
			get
			{
				return _Minimum;
			}
			set
			{
				// Raising the minimum above the current progress drags the progress up with it,
				// but unlike the Value setter this sets no clamp marker.
				if (value > ProgressArgs.Progress)
				{
					ProgressArgs.Progress = value;
				}

				_Minimum = value;

				Invalidate();
			}
		}

		public float Maximum
		{
			get
			{
				return ProgressArgs.Maximum;
			}
			set
			{
				// In the same way, a lower maximum pulls the progress down to it.
				if (value < ProgressArgs.Progress)
				{
					ProgressArgs.Progress = value;
				}

				ProgressArgs.Maximum = value;

				Invalidate();
			}
		}

		/// <summary>
		/// The colour setters don't call Invalidate, so a new colour shows on the next repaint.
		/// </summary>
		public Color TrackColor
		{
			get
			{
				return ProgressArgs.TrackColor;
			}
			set
			{
				ProgressArgs.TrackColor = value;
			}
		}

		public Color ProgressColor
		{
			get
			{
				return _ProgressColor;
			}
			set
			{
				_ProgressColor = value;
			}
		}

		public Color ErrorColor
		{
			get
			{
				return ProgressArgs.ErrorColor;
			}
			set
			{
				ProgressArgs.ErrorColor = value;
			}
		}

		public CircularProgressBar()
		{
			ProgressArgs = new a.MonoFlat_TrackBar.ProgressState();

			ProgressArgs.Maximum = 100;

			ShowPercentage = true;

			ProgressArgs.TrackColor = Color.LightGray;

			_ProgressColor = Color.Green;

			ProgressArgs.ErrorColor = Color.Red;

			// Double buffering keeps the frequent Invalidate repaints from flickering.
			DoubleBuffered = true;
		}
		/// <summary>
		/// Centres the text using only the width and height of rect, ignoring rect.X and rect.Y, so
		/// a taller rect moves the text down by half the extra height. The brush is disposed in
		/// finally even if drawing throws.
		/// </summary>
		public static void DrawCenteredText(Graphics graph, string text, Font font, Color textColour, Rectangle rect)
		{
			SizeF TextSize = graph.MeasureString(text, font);
			SolidBrush TextBrush = new SolidBrush(textColour);

			try
			{
				graph.DrawString(text, font, TextBrush, new Point(rect.Width / 2 - (int)(TextSize.Width / 2f), rect.Height / 2 - (int)(TextSize.Height / 2f)));
			}
			finally
			{
				TextBrush.Dispose();
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			// The Graphics is only valid for this paint call.
			gp = pevent.Graphics;

			gp.SmoothingMode = SmoothingMode.HighQuality;

			gp.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			base.OnPaint(pevent);

			// Maps progress to degrees. With Maximum 100 and Value 25, 3.6 * 25 gives a 90 degree
			// sweep, which leaves an EndAngle of 270 for the track.
			ProgressArgs.Angle = (360 / ProgressArgs.Maximum) * Value;

			ProgressArgs.EndAngle = 360 - ProgressArgs.Angle;

			// The hatch lays ProgressColor and ErrorColor in diagonal stripes along the progress
			// arc.
			using (HatchBrush ProgressBrush = new HatchBrush(HatchStyle.LightUpwardDiagonal, _ProgressColor, ErrorColor))
			using (Pen ProgressPen = new Pen(ProgressBrush, 4f), TrackPen = new Pen(ProgressArgs.TrackColor, 4f))
			{
			  // Both arcs share a rectangle inset by 2 px, so the 4 px pens, which straddle the
			  // path, stay inside the control. The progress arc starts at the top (-90), and the
			  // track fills the rest of the circle from where the progress arc ends.
			  gp.DrawArc(ProgressPen, new Rectangle(2, 2, Width - 5, Height - 5), -90, ProgressArgs.Angle);
			  gp.DrawArc(TrackPen, new Rectangle(2, 2, Width - 5, Height - 5), ProgressArgs.Angle - 90, ProgressArgs.EndAngle);
			}

			if (ShowPercentage)
			{
				using (Font ProgressFont = new Font("Segoe UI", 9, FontStyle.Bold))
				{
				   if (ProgressArgs.ShowClampMarker)
				   {
						// After a clamp at Maximum 100 this draws "100%%", the percent sign
						// followed by the marker.
						DrawCenteredText(gp, Value + "%" + ClampMarker, ProgressFont, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
				   }
				   else
				   {
						DrawCenteredText(gp, Value + "%", ProgressFont, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
				   }
				}
			}
			else
			{
				using (Font ProgressFont = new Font("Segoe UI", 9, FontStyle.Bold))
				{
					if (ProgressArgs.ShowClampMarker)
					{
						DrawCenteredText(gp, Value + ClampMarker, ProgressFont, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
					}
					else
					{
						DrawCenteredText(gp, Value.ToString(), ProgressFont, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
					}
				}
			}

			// Clearing the flag here means the marker appears on one paint only.
			ProgressArgs.ShowClampMarker = false;


			using (Font CaptionFont = new Font("Segoe UI", 6f, FontStyle.Bold))
			{
				// Height + 27 pushes the caption's centre down. For a control 100 px high the
				// number centres at 101 / 2 = 50 and the caption at 127 / 2 = 63.
				DrawCenteredText(gp, Text.ToUpper(), CaptionFont, Color.FromArgb(170, 170, 170), new Rectangle(2, 2, Width, Height + 27));
			}
		}
	}
}
