using System;
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
	/// <summary>
	/// Represents a terminology provider behaviour collection.
	/// </summary>
	public class TerminologyBehaviourHost : ITerminologyProviderBehaviourHost
	{
		/// <summary>
		/// At most one behaviour is kept per behaviour type, keyed on the generic type argument.
		/// </summary>
		private readonly Dictionary<Type, ITerminologyProviderBehaviour> _behaviours = new Dictionary<Type, ITerminologyProviderBehaviour>();

		/// <summary>
		/// Gets a terminology provider behaviour.
		/// </summary>
		/// <typeparam name="T">Type of behaviour.</typeparam>
		/// <returns>The behaviour instance or null.</returns>
		public T GetBehaviour<T>() where T : ITerminologyProviderBehaviour
		{
			// Lookup uses typeof(T) exactly, so a behaviour registered under an interface is not
			// found by asking for its concrete class, and the reverse; a missing type gives null.
			return _behaviours.ContainsKey(typeof(T)) ? (T)_behaviours[typeof(T)] : default(T);
		}

		/// <summary>
		/// Registers a behaviour for terminology provider.
		/// </summary>
		/// <typeparam name="T">Type of behaviour.</typeparam>
		/// <param name="behaviour">The behaviour instance.</param>
		public void RegisterBehaviour<T>(T behaviour) where T : ITerminologyProviderBehaviour
		{
			// Registering the same type again replaces the earlier behaviour instead of throwing.
			_behaviours[typeof(T)] = behaviour;
		}
	}
}
