/*
 * Builds the create and edit behaviours from delegates, handing each delegate to the matching
 * wrapper class without checks of its own.
 */
using System;
using System.Windows.Forms;

namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
	internal class TerminologyProviderBehaviourFactory : ITerminologyProviderBehaviourFactory
	{
		public ICreateTerminologyProviderBehaviour GetCreateBehaviour(Func<ITerminologyProvider> createTerminologyProvider)
		{
			// A null delegate makes this constructor throw ArgumentNullException.
			return new CreateTerminologyProviderBehaviour(createTerminologyProvider);
		}

		public IEditTerminologyProviderBehaviour GetEditBehaviour(Func<IWin32Window, ITerminologyProvider, bool> editTerminologyProvider)
		{
			return new EditTerminologyProviderBehaviour(editTerminologyProvider);
		}
	}
}
