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
			internal bool UpdatePersentage;
			internal Color Color;
			internal Color Color2;

			internal ProgressState()
			{
			}
		}
	}
}
