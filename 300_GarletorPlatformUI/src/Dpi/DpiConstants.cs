namespace Garletor.Platform.UI.Dpi
{
	public class DpiConstants
	{
		public enum MonitorDpiType
		{
			// ReSharper disable once UnusedMember.Global
			MDT_Effective_DPI			= 0,
			// ReSharper disable once UnusedMember.Global
			MDT_Angular_DPI				= 1,
			// ReSharper disable once UnusedMember.Global
			MDT_Raw_DPI					= 2,
			// ReSharper disable once UnusedMember.Global
			MDT_Default					= MDT_Effective_DPI
		}       

		[System.Flags]
		public enum MonitorFlags : int
		{
			MONITOR_DEFAULTTONULL		= 0,
			MONITOR_DEFAULTTOPRIMARY	= 1,
			MONITOR_DEFAULTTONEAREST	= 2,
			/// <summary>
			/// Same value as MONITOR_DEFAULTTOPRIMARY; it belongs to monitor-info flags, not
			/// MonitorFromWindow.
			/// </summary>
			MONITORINFOF_PRIMARY		= 1
		}
		// ReSharper disable once InconsistentNaming
		public const float DPI_UNIT_SIZE = 96.0f;
	}
}
