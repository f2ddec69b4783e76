/*
 * xUnit tests for a.ActivationArguments and a.AuthorizationRule. The activation tests check that
 * constructors keep their inputs and that Duplicate gives the copy its own arrays. They also check
 * that a null identity is refused and which constructors set ActivateInstance. The rule test
 * checks that propagation flags survive only when inheritance flags are set.
 */
using System;
using System.Security.AccessControl;
using System.Security.Principal;
using Xunit;

namespace Tests
{
	public class ActivationArgumentsTests
	{
		[Fact]
		public void KeepsIdentityAndDataAndDuplicatesTheArrays()
		{
			var identity = new ApplicationIdentity("Sample, Version=1.0.0.0");
			var arguments = new a.ActivationArguments(identity, new[] { "one" });
			Assert.Equal(identity.FullName, arguments.ApplicationIdentity.FullName);

			var copy = (a.ActivationArguments)arguments.Duplicate();
			// Changing the original after Duplicate shows that the copy holds its own array, not a
			// shared one.
			arguments.ActivationData[0] = "changed";

			Assert.Equal(new[] { "one" }, copy.ActivationData);
			Assert.Equal(identity.FullName, copy.ApplicationIdentity.FullName);
			// The identity-only constructor leaves ActivateInstance false, unlike the context and
			// full-name ones below.
			Assert.False(arguments.ActivateInstance);
		}

		[Fact]
		public void RefusesANullIdentity()
		{
			// The cast picks the ApplicationIdentity overload, so the null reaches that
			// constructor's check.
			Assert.Throws<ArgumentNullException>(() => new a.ActivationArguments((ApplicationIdentity)null));
		}

		[Fact]
		public void ContextAndFullNameConstructorsActivateTheInstance()
		{
			var context = ActivationContext.CreatePartialActivationContext(new ApplicationIdentity("Sample, Version=1.0.0.0"));
			Assert.True(new a.ActivationArguments(context).ActivateInstance);

			// A null activation-data argument stays null through Duplicate rather than becoming an
			// empty array.
			var arguments = new a.ActivationArguments("Sample", new[] { "app.manifest" }, null);
			var copy = (a.ActivationArguments)arguments.Duplicate();
			arguments.ManifestPaths[0] = "changed";

			Assert.True(copy.ActivateInstance);
			Assert.Equal(new[] { "app.manifest" }, copy.ManifestPaths);
			Assert.Null(copy.ActivationData);
		}
	}

	public class AuthorizationRuleTests
	{
		/// <summary>
		/// The derived class is only there to read AccessMask through Mask.
		/// </summary>
		private sealed class Rule : a.AuthorizationRule
		{
			public Rule(InheritanceFlags inheritance, PropagationFlags propagation)
				: base(new SecurityIdentifier(WellKnownSidType.WorldSid, null), 7, true, inheritance, propagation)
			{
			}

			public int Mask
			{
				get { return AccessMask; }
			}
		}

		[Fact]
		public void KeepsPropagationOnlyWithInheritance()
		{
			// With InheritanceFlags.None, NoPropagateInherit is dropped and PropagationFlags reads
			// None.
			var plain = new Rule(InheritanceFlags.None, PropagationFlags.NoPropagateInherit);
			Assert.Equal(PropagationFlags.None, plain.PropagationFlags);

			var inherited = new Rule(InheritanceFlags.ContainerInherit, PropagationFlags.NoPropagateInherit);
			Assert.Equal(PropagationFlags.NoPropagateInherit, inherited.PropagationFlags);
			Assert.Equal(InheritanceFlags.ContainerInherit, inherited.InheritanceFlags);
			Assert.Equal(new SecurityIdentifier(WellKnownSidType.WorldSid, null), inherited.IdentityReference);
			Assert.Equal(7, inherited.Mask);
			// IsInherited reflects the true passed to the base constructor.
			Assert.True(inherited.IsInherited);
		}
	}
}
