// Stand-in: hg stands for strings that the code hides. It decodes nothing; it returns its own
// name and its arguments joined by '_', so hg(1752541371, 9L, 24, 1) gives "hg_1752541371_9_24_1".
namespace a
{
	internal static class MonoFlat_TextBox
	{
		internal static string hg(int a, long b, int c, int d)
		{
			return string.Join("_", "hg", a, b, c, d);
		}
	}
}
