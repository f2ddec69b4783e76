/*
 * Holds what is needed to activate an application: its full name, optional activation data and
 * manifest paths, and two flags. Each constructor rejects a null argument and keeps only the full
 * name from an identity or context. ActivateInstance is true for the context and internal
 * constructors and false for the identity ones. Duplicate makes a copy with its own arrays.
 */
using System;
using System.Security.Policy;

namespace a
{
	[Serializable()]
	public sealed class ActivationArguments : EvidenceBase
	{
		private bool _activateInstance;
		private bool _useFusionActivationContext;
		private string _applicationFullName;
		private string[] _manifestPaths;
		private string[] _activationData;

		/// <summary>
		/// Used by Duplicate, which then sets every field directly.
		/// </summary>
		private ActivationArguments()
		{
		}

		internal bool ActivateInstance
		{
			get
			{
				return _activateInstance;
			}
		}

		internal bool UseFusionActivationContext
		{
			get
			{
				return _useFusionActivationContext;
			}
			set
			{
				_useFusionActivationContext = value;
			}
		}

		internal string ApplicationFullName
		{
			get
			{
				return _applicationFullName;
			}
		}

		internal string[] ManifestPaths
		{
			get
			{
				return _manifestPaths;
			}
		}

		public ActivationArguments(ApplicationIdentity applicationIdentity) : this(applicationIdentity, null)
		{
		}

		public ActivationArguments(ApplicationIdentity applicationIdentity, string[] activationData)
		{
			if (applicationIdentity == null)
			{
				throw new ArgumentNullException("");
			}

			_applicationFullName = applicationIdentity.FullName;
			_activationData = activationData;
		}

		public ActivationArguments(ActivationContext activationContext) : this(activationContext, null)
		{
		}

		public ActivationArguments(ActivationContext activationContext, string[] activationData)
		{
			if (activationContext == null)
			{
				throw new ArgumentNullException("");
			}

			// Only the full name of the context's identity is kept, not the context itself.
			_applicationFullName = activationContext.Identity.FullName;
			_activationData = activationData;
			_activateInstance = true;
		}

		internal ActivationArguments(string applicationFullName, string[] manifestPaths, string[] activationData)
		{
			if (applicationFullName == null)
			{
				throw new ArgumentNullException("");
			}

			_applicationFullName = applicationFullName;
			_manifestPaths = manifestPaths;
			_activationData = activationData;
			_activateInstance = true;
		}

		public ApplicationIdentity ApplicationIdentity
		{
			get
			{
                // Each read builds a new ApplicationIdentity from the stored name.
                return new ApplicationIdentity(this._applicationFullName);
			}
		}

		public string[] ActivationData
		{
			get
			{
                // Returns the stored array itself, so changes a caller makes to it show up in this
                // instance. Duplicate is what copies it.
                return this._activationData;
			}
		}

		/// <summary>
		/// Copies both arrays into new ones so the duplicate and the original share no array. The
		/// strings themselves are shared, as strings are immutable, and null arrays stay null.
		/// </summary>
		public EvidenceBase Duplicate()
		{
			ActivationArguments activationArguments = new ActivationArguments();
			activationArguments._activateInstance = _activateInstance;
			activationArguments._useFusionActivationContext = _useFusionActivationContext;
			activationArguments._applicationFullName = _applicationFullName;

			if (_manifestPaths != null)
			{
				activationArguments._manifestPaths = new string[_manifestPaths.Length];
				_manifestPaths.CopyTo(activationArguments._manifestPaths, 0);
			}

			if (_activationData != null)
			{
				activationArguments._activationData = new string[_activationData.Length];
				_activationData.CopyTo(activationArguments._activationData, 0);
			}

			return activationArguments;
		}
	}
}
