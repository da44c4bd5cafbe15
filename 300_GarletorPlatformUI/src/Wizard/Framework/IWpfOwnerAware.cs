/*
 * Internal hook for passing in an owner adapter, which supplies the window owner.
 */
using Garletor.Platform.UI.Interfaces;

namespace Garletor.Platform.UI.Wizard.Framework
{
	internal interface IWpfOwnerAware
	{
		void SetWpfOwner(IOwnerAdapter owner);
	}
}
