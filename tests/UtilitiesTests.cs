/*
 * Tests for the drawing and clamping of CircularProgressBar, for the outline from
 * RoundedControl.CreateRoundedPath, and for a TempFileHelper round trip. The helper saves texts
 * under IntPtr keys in a folder that an environment variable names.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using Utilities;
using Xunit;

namespace Tests
{
	public class CircularProgressBarTests
	{
		[Fact]
		public void DrawsTheProgressArcAndTheTrack()
		{
			using (var bar = new CircularProgressBar { Width = 100, Height = 100, BackColor = Color.White, Value = 25 })
			using (var bitmap = new Bitmap(100, 100))
			{
				bar.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 100));
				// The ring's centre line: centre (49.5, 49.5), radius 47.5.
				double eighth = Math.PI / 4;
				// π/4 is 45° clockwise from the top: x = round(49.5 + 33.59) = 83, y = round(49.5
				// − 33.59) = 16. With Value 25 this point must be painted, neither track nor
				// background.
				Color progress = bitmap.GetPixel((int)Math.Round(49.5 + 47.5 * Math.Sin(eighth)), (int)Math.Round(49.5 - 47.5 * Math.Cos(eighth)));
				// (49, 97) is the bottom of the ring, which a 25 value should leave showing the
				// track colour.
				Color bottom = bitmap.GetPixel(49, 97);

				Assert.NotEqual(bar.TrackColor.ToArgb(), progress.ToArgb());
				Assert.NotEqual(Color.White.ToArgb(), progress.ToArgb());
				Assert.Equal(bar.TrackColor.ToArgb(), bottom.ToArgb());
			}
		}

		[Fact]
		public void KeepsTheProgressBetweenMinimumAndMaximum()
		{
			using (var bar = new CircularProgressBar())
			{
				bar.Value = 150;
				Assert.Equal(100f, bar.Value);
				bar.Value = -10;
				Assert.Equal(0f, bar.Value);

				bar.Value = 30;
				// Raising Minimum above the current value pulls Value up from 30 to 40.
				bar.Minimum = 40;
				Assert.Equal(40f, bar.Value);

				// Maximum 35 now lies below Minimum 40, yet Value ends at 35, so the upper bound
				// wins when the two cross.
				bar.Maximum = 35;
				Assert.Equal(35f, bar.Value);
			}
		}
	}

	public class RoundedControlTests
	{
		[Fact]
		public void PathHoldsTheCentreButNotTheCorner()
		{
			var bounds = new Rectangle(10, 20, 100, 60);
			using (var path = RoundedControl.CreateRoundedPath(bounds, 15))
			{
				// (60, 50) is the rectangle's centre: 10 + 100/2 and 20 + 60/2.
				Assert.True(path.IsVisible(60, 50));
				// (11, 21) lies 19.8 from the top-left arc's centre (25, 35), beyond radius 15, so
				// it falls in the cut-off corner.
				Assert.False(path.IsVisible(11, 21));
				// A control's Region is built from the region's scans; an open figure gives none under Mono.
				using (var region = new Region(path))
					Assert.NotEmpty(region.GetRegionScans(new Matrix()));
			}
		}
	}

	public class TempFileHelperTests
	{
		/// <summary>
		/// The environment variable the helper is expected to read its folder from.
		/// </summary>
		private const string Variable = "hm_8_4_953490849";

		[Fact]
		public void ReadsEachSavedTextBackByItsKey()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(folder);
			try
			{
				Environment.SetEnvironmentVariable(Variable, folder);
				// Saved back to back, within a millisecond of each other.
				var keys = new IntPtr[10];
				for (int i = 0; i < keys.Length; i++)
					keys[i] = TempFileHelper.SaveTempFile("text " + i);

				// Every key must map back to its own text, so keys from rapid saves must not
				// collide.
				for (int i = 0; i < keys.Length; i++)
					Assert.Equal("text " + i, TempFileHelper.ReadTempFile(keys[i]));

				Environment.SetEnvironmentVariable(Variable, null);
				// Without the variable, saving fails softly with IntPtr.Zero, and reading that key
				// gives null.
				Assert.Equal(IntPtr.Zero, TempFileHelper.SaveTempFile("lost"));
				Assert.Null(TempFileHelper.ReadTempFile(IntPtr.Zero));
			}
			finally
			{
				// Cleared again in finally so other tests never see a deleted folder; the delete
				// is recursive to remove the saved files.
				Environment.SetEnvironmentVariable(Variable, null);
				Directory.Delete(folder, true);
			}
		}
	}
}
