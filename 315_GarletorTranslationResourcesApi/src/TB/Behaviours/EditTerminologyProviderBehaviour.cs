/*
 * Wraps a caller-supplied delegate as an edit behaviour; each Edit call passes the owner window
 * and provider straight to it and returns its answer.
 */
using System;
using System.Windows.Forms;

namespace Garletor.TranslationResourcesApi.TB.Behaviours
{
	internal class EditTerminologyProviderBehaviour : IEditTerminologyProviderBehaviour
	{
		private readonly Func<IWin32Window, ITerminologyProvider, bool> _editTerminologyProvider;

		public EditTerminologyProviderBehaviour(Func<IWin32Window, ITerminologyProvider, bool> editTerminologyProvider)
		{
			// Rejecting null up front keeps Edit from failing later with a null reference.
			if (editTerminologyProvider == null)
			{
				throw new ArgumentNullException(nameof(editTerminologyProvider));
			}
			_editTerminologyProvider = editTerminologyProvider;
		}

		public bool Edit(IWin32Window owner, ITerminologyProvider terminologyProvider)
		{
			return _editTerminologyProvider.Invoke(owner, terminologyProvider);
		}
	}
}
