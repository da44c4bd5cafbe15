/*
 * Internal source of an IDisposableWin32Window owner, returned by Get.
 */
using Garletor.Platform.UI.Dialogs;

namespace Garletor.Platform.UI.Interfaces
{
	internal interface IOwnerAdapter
	{
		IDisposableWin32Window Get();
	}
}
