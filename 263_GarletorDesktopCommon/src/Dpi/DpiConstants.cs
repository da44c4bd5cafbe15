using System;

namespace Garletor.Desktop.Common.Dpi
{
    public class DpiConstants
    {
        // The following constants are defined in Windows.h and the documentation
        public const float DPI_UNIT_SIZE = 96f;
        /// <summary>
        /// Selects which DPI value GetDpiForMonitor reports; the default is the effective DPI.
        /// </summary>
        public  enum MonitorDpiType
        {
            MDT_Effective_DPI = 0,
            MDT_Angular_DPI = 1,
            MDT_Raw_DPI = 2,
            /// <summary>
            /// Alias of the effective DPI value, so both names map to zero.
            /// </summary>
            MDT_Default = MDT_Effective_DPI
        }
        /// <summary>
        /// MONITORINFOF_PRIMARY shares the value 1 with MONITOR_DEFAULTTOPRIMARY, so the two cannot
        /// be told apart when combined.
        /// </summary>
        [Flags]
        /// <summary>
        /// Determines the behavior if the window doesn't show up on any monitor -
        /// </summary>
        public enum MonitorFlags
        {
            /// <summary>
            /// null is returned.
            /// </summary>
            MONITOR_DEFAULTTONULL = 0x00000000,
            /// <summary>
            /// the primary display monitor is returned.
            /// </summary>
            MONITOR_DEFAULTTOPRIMARY = 0x00000001,
            /// <summary>
            ///the display monitor that is nearest to the window is returned.
            /// </summary>
            MONITOR_DEFAULTTONEAREST=0x00000002,
            /// <summary>
            /// The primary monitor of the system.
            /// </summary>
            MONITORINFOF_PRIMARY = 1
        }
    }
}
