using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace Utilities
{
	internal sealed class CircularProgressBar : Control
	{
		private Graphics gp;
		private string Persent;
		private float _Minimum;
		private bool ShowPersentage;
		private Color _BorderColor;
		private a.MonoFlat_TrackBar.ProgressState ProgressArgs;

		public bool Animated
		{
			get
			{
				return ShowPersentage;
			}
			set
			{
				ShowPersentage = value;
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
				// Persent marker to the number.
				if (value > Maximum)
				{
					value = Maximum;
					Persent = "%";
					ProgressArgs.UpdatePersentage = true;
					Invalidate();
				}
				else if (value < Minimum)
				{
					value = Minimum;
					Persent = "%";
					ProgressArgs.UpdatePersentage = true;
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
				// Raising Minimum above the current progress moves the progress up to it.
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
				// Lowering Maximum below the current progress moves the progress down to it.
				if (value < ProgressArgs.Progress)
				{
					ProgressArgs.Progress = value;
				}

				ProgressArgs.Maximum = value;

				Invalidate();
			}
		}

		public Color TrackColor
		{
			get
			{
				return ProgressArgs.Color;
			}
			set
			{
				ProgressArgs.Color = value;
			}
		}

		public Color ProgressColor
		{
			get
			{
				return _BorderColor;
			}
			set
			{
				_BorderColor = value;
			}
		}

		public Color ErrorColor
		{
			get
			{
				return ProgressArgs.Color2;
			}
			set
			{
				ProgressArgs.Color2 = value;
			}
		}

		public CircularProgressBar()
		{
			ProgressArgs = new a.MonoFlat_TrackBar.ProgressState();

			ProgressArgs.Maximum = 100;

			ShowPersentage = true;

			ProgressArgs.Color = Color.LightGray;

			_BorderColor = Color.Green;

			ProgressArgs.Color2 = Color.Red;

			DoubleBuffered = true;
		}
		public static void DrawCenteredText(Graphics graph, string text, Font font, Color textColour, Rectangle rect)
		{
			SizeF TextSize = graph.MeasureString(text, font);
			SolidBrush Brush_Renamed = new SolidBrush(textColour);

			try
			{
				// Only the rectangle's size is used for centering; its X and Y are ignored.
				graph.DrawString(text, font, Brush_Renamed, new Point(rect.Width / 2 - (int)(TextSize.Width / 2f), rect.Height / 2 - (int)(TextSize.Height / 2f)));
			}
			finally
			{
				if (Brush_Renamed is IDisposable)
				{
					((IDisposable)Brush_Renamed).Dispose();
				}
			}
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			gp = pevent.Graphics;

			gp.SmoothingMode = SmoothingMode.HighQuality;

			gp.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;

			base.OnPaint(pevent);

			// Progress sweep in degrees: Maximum 100 and Value 25 give 90.
			ProgressArgs.Angle = (360 / ProgressArgs.Maximum) * Value;

			// The remaining track arc; 25 of 100 leaves 270 degrees, drawn from where the progress
			// arc ends.
			ProgressArgs.EndAngle = 360 - ProgressArgs.Angle;

			using (HatchBrush Brush1 = new HatchBrush(HatchStyle.LightUpwardDiagonal, _BorderColor, ErrorColor))
			using (Pen Pen1 = new Pen(Brush1, 4f), Pen2 = new Pen(ProgressArgs.Color, 4f))
			{
			  // Starting at -90 puts the ring's start at the top, since GDI+ angles run clockwise
			  // from the right; the 2-pixel inset keeps the 4-pixel pen inside the control.
			  gp.DrawArc(Pen1, new Rectangle(2, 2, Width - 5, Height - 5), -90, ProgressArgs.Angle);
			  gp.DrawArc(Pen2, new Rectangle(2, 2, Width - 5, Height - 5), ProgressArgs.Angle - 90, ProgressArgs.EndAngle);
			}

			if (ShowPersentage)
			{
				using (Font ProgressFonts = new Font("Segoe UI", 9, FontStyle.Bold))
				{
				   if (ProgressArgs.UpdatePersentage)
				   {
						DrawCenteredText(gp, Value + "%" + Persent, ProgressFonts, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
				   }
				   else
				   {
						DrawCenteredText(gp, Value + "%", ProgressFonts, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
				   }
				}
			}
			else
			{
				using (Font ProgressFonts = new Font("Segoe UI", 9, FontStyle.Bold))
				{
					if (ProgressArgs.UpdatePersentage)
					{
						DrawCenteredText(gp, Value + Persent, ProgressFonts, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
					}
					else
					{
						DrawCenteredText(gp, Value.ToString(), ProgressFonts, Color.FromArgb(100, 100, 100), new Rectangle(1, 1, Width, Height + 1));
					}
				}
			}

			// The clamp marker is shown for one paint only.
			ProgressArgs.UpdatePersentage = false;


			// A height of Height + 27 centres the caption about 13 pixels below the number.
			using (Font CaptionFont = new Font("Segoe UI", 6f, FontStyle.Bold))
			{
				DrawCenteredText(gp, Text.ToUpper(), CaptionFont, Color.FromArgb(170, 170, 170), new Rectangle(2, 2, Width, Height + 27));
			}
		}
	}
}
