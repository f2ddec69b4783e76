/*
 * Fields-only state for drawing a progress arc: progress against maximum, angles, a clamp-marker
 * switch and two colours.
 */
using System.Drawing;

namespace a
{
	internal static class MonoFlat_TrackBar
	{
		internal sealed class ProgressState
		{
			internal float Progress;
			internal float Maximum;
			internal float Angle;
			internal float EndAngle;
			internal bool ShowClampMarker;
			internal Color TrackColor;
			internal Color ErrorColor;

			internal ProgressState()
			{
			}
		}
	}
}
