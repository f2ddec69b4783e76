// Stand-in: hm stands for strings that the code hides. It decodes nothing; it returns its own
// name and its arguments joined by '_', so hm(8, 4L, 953490849) gives "hm_8_4_953490849".
namespace a
{
	internal static class MonoFlat_Separator
	{
		internal static string hm(int a, long b, int c)
		{
			return string.Join("_", "hm", a, b, c);
		}
	}
}
