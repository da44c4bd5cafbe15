using System;
using System.Runtime.InteropServices;

namespace Garletor.MultiTerm.Import.Interop
{
	/// <summary>
	/// Event side of the import component: adding a handler advises a sink on the component's
	/// _ICommonEvents connection point through _ICommonEvents_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_ICommonEvents), typeof(_ICommonEvents_EventProvider))]
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ComVisible(false)]
	public interface _ICommonEvents_Event
	{
		event _ICommonEvents_OnProgressEventHandler OnProgress;
	}
}
