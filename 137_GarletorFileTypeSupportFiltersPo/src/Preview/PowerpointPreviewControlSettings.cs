using System.Xml.Serialization;
using Garletor.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.Preview
{
    /// <summary>
    /// <para>Contains the settings that customise the behaviour of the preview control.</para>
    /// </summary>
    [XmlRoot(ElementName = "PowerpointPreviewControlSettings", Namespace="", IsNullable=false)]
    public class PowerpointPreviewControlSettings : SettingsGroup
    {
        /// <summary>
        /// <para>Gets the setting that governs the preview zoom.</para>
        /// </summary>
        public Setting<ZoomMode> Zoom
        {
            // FitToPage is the default passed with the "Zoom" key.
            get { return GetSetting("Zoom", ZoomMode.FitToPage); }
        }

        /// <summary>
        /// <para>Gets the setting that governs the preview view.</para>
        /// </summary>
        public Setting<ViewMode> View
        {
            // Normal is the default passed with the "View" key.
            get { return GetSetting("View", ViewMode.Normal); }
        }
    }
}
