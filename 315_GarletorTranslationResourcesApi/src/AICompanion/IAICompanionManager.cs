/*
 * Gives access to the AI companions the application can use.
 */
using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.AICompanion
{
	public interface IAICompanionManager
	{
		IList<IAICompanion> GetAICompanions();
	}
}
