/*
 * One row of the settings list: display name, icon, identifier and the category or page reference
 * behind it.
 */
using System.Drawing;

namespace Garletor.Platform.UI.BlankSettings
{
    public class SettingsPageViewElement
    {
        public string Name { get; set; }
        public object Source { get; set; }
        public Icon Image { get; set; }
	    public string Id { get; set; }
    }
}
