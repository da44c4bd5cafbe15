/*
 * Finds AI companion plugins and returns them wrapped for the application. The plugin registry's
 * factories are created, and each factory supplies one companion. Each companion is wrapped in an
 * AICompanionAdapter that has its own LiteBCM converters. The first result is stored in a field,
 * so later calls return that same list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion;
using Garletor.TranslationResourcesApi.AICompanion.Adapter;
using Garletor.TranslationResourcesApi.LiteBCM.Converters;

namespace Garletor.TranslationResourcesApi.AICompanion
{
	public class AICompanionManager : IAICompanionManager
	{
		private IList<IAICompanion> _companions;

		public IList<IAICompanion> GetAICompanions()
		{
			if (_companions != null)
			{
				return _companions;
			}

			var objectRegistry = new ObjectRegistry<AICompanionFactoryAttribute, IAICompanionFactory>(StudioPluginManager.PluginRegistry);
			var factories = objectRegistry.CreateObjects();
			var publicCompanions = factories.Select(item => item.GetAICompanion());
			// ToArray runs the lazy Select chain here, so factories are created only once. The
			// returned IList is a fixed-size array, so calling Add or Remove on it throws.
			_companions = publicCompanions
				.Select(provider => new AICompanionAdapter(provider, new LiteBCMConverters()))
				.ToArray();
			return _companions;
		}
	} 
}
