namespace Garletor.MultiTerm.Export.Interop
{
	internal sealed partial class _ICommonEvents_EventProvider
	{
		/// <summary>
		/// The event of _ICommonEvents_Event, handed on to the sink-advising add and remove methods.
		/// </summary>
		event _ICommonEvents_OnProgressEventHandler _ICommonEvents_Event.OnProgress
		{
			add { add_OnProgress(value); }
			remove { remove_OnProgress(value); }
		}
	}
}
