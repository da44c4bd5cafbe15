/*
 * Wraps a caller-supplied delegate as a create behaviour; each Create call runs it and returns its
 * provider unchanged, null included.
 */
using System;

namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
	internal class CreateTerminologyProviderBehaviour : ICreateTerminologyProviderBehaviour
	{
		private readonly Func<ITerminologyProvider> _createTerminologyProvider;

		public CreateTerminologyProviderBehaviour(Func<ITerminologyProvider> createTerminologyProvider)
		{
			// Checked here so Create never invokes a null delegate.
			if (createTerminologyProvider == null)
			{
				throw new ArgumentNullException(nameof(createTerminologyProvider));
			}
			_createTerminologyProvider = createTerminologyProvider;
		}

		public ITerminologyProvider Create()
		{
			return _createTerminologyProvider.Invoke();
		}
	}
}
