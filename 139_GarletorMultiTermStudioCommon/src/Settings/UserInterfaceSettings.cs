/*
 * Holds user interface options: the background colour for terms that do not match the filter, and
 * whether synonym order is kept.
 */
using System.Drawing;

namespace Garletor.MultiTerm.Studio.Common.Settings
{
    /// <summary>
    /// Summary description for UserInterfaceSettings.
    /// </summary>
    public class UserInterfaceSettings : Interfaces.IUserInterfaceSettings
    {            
		public Color TermBackgroundColorNoFiltermatch { get; set; }
		public bool KeepSynonymOrder { get; set; }

		public UserInterfaceSettings()
		{
			// Defaults apply until they are overwritten: light gray background, synonym order not
			// kept.
			TermBackgroundColorNoFiltermatch = Color.LightGray;
			KeepSynonymOrder = false;
		}
    }
}
