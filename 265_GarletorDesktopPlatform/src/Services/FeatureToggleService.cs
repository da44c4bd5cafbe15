/*
 * Keeps an in-memory map of feature toggles. Registering a key adds it or overwrites its value,
 * and a lookup treats any unknown key as disabled.
 */
using System.Collections.Generic;
using Garletor.Platform.Interfaces.Services;

namespace Garletor.Desktop.Platform.Services
{
	internal class FeatureToggleService : IFeatureToggleService
	{
		private readonly Dictionary<string, bool> _featureToggles = new Dictionary<string, bool>();

		public bool IsToggleEnabled(string toggleKey)
		{
			// A key that was never registered returns false instead of throwing.
			return _featureToggles.ContainsKey(toggleKey) && _featureToggles[toggleKey];
		}

		internal void RegisterFeatureToggle(string key, bool enabled)
		{
			if (_featureToggles.ContainsKey(key))
			{
				_featureToggles[key] = enabled;
				return;
			}

			_featureToggles.Add(key, enabled);
		}
	}
}
