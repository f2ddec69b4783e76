/*
 * Abstract base for an access rule. It keeps the identity, access mask, and inheritance and
 * propagation flags in a RuleData instance, and keeps IsInherited in its own readonly field. All
 * of these are exposed only through getters.
 */
using System.Security.AccessControl;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security.Principal;

namespace a
{
	public abstract class AuthorizationRule
	{
		private readonly bool _isInherited;
		private MonoFlat_SocialButton.RuleData _ruleInfo = new MonoFlat_SocialButton.RuleData();

		protected internal AuthorizationRule(IdentityReference identity, int accessMask, bool isInherited, InheritanceFlags inheritanceFlags, PropagationFlags propagationFlags)
		{
			_ruleInfo.Identity = identity;
			_ruleInfo.AccessMask = accessMask;
			_isInherited = isInherited;
			_ruleInfo.InheritanceFlags = inheritanceFlags;

			// Propagation flags only matter when the rule is inherited. So with
			// InheritanceFlags.None, any value given, such as NoPropagateInherit, is stored as
			// None.
			_ruleInfo.PropagationFlags = (inheritanceFlags == System.Security.AccessControl.InheritanceFlags.None ? System.Security.AccessControl.PropagationFlags.None : propagationFlags);
		}

		public IdentityReference IdentityReference
		{
			get
			{
				return _ruleInfo.Identity;
			}
		}

		protected internal int AccessMask
		{
			get
			{
				return _ruleInfo.AccessMask;
			}
		}

		public bool IsInherited
		{
			get
			{
				return _isInherited;
			}
		}

		public InheritanceFlags InheritanceFlags
		{
			get
			{
				return _ruleInfo.InheritanceFlags;
			}
		}

		public PropagationFlags PropagationFlags
		{
			get
			{
				return _ruleInfo.PropagationFlags;
			}
		}

		internal sealed class RuleFlags
		{
			internal bool isHidden;
			internal bool isLocked;

			internal RuleFlags()
			{
			}
		}

		/// <summary>
		/// Auto layout lets the runtime reorder these fields, so the struct can't be marshaled to
		/// native code.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		internal struct LayoutInfo
		{
			internal Rectangle Bounds;
			internal bool IsEnabled;
			internal int Spacing;
			internal Size PreferredSize;
			internal int Offset;
			internal int Extent;
		}
	}
}
