/*
 * Holds one list entry: its display name, icon, Id and the wrapped category or page.
 */
using System.Drawing;

namespace Garletor.Desktop.Common.BlankSettings
{
	public class SettingsPageViewElement
	{
		public string Name { get; set; }
		public object Source { get; set; }
		public Icon Image { get; set; }
        public string Id { get; set; }
    }
}
