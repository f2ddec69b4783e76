/*
 * Plain holder for one access rule's identity, mask, inheritance flags and propagation flags.
 */
using System.Security.AccessControl;
using System.Security.Principal;

namespace a
{
	internal static class MonoFlat_SocialButton
	{
		internal sealed class RuleData
		{
			internal IdentityReference Identity;
			internal int AccessMask;
			internal InheritanceFlags InheritanceFlags;
			internal PropagationFlags PropagationFlags;

			internal RuleData()
			{
			}
		}
	}
}
