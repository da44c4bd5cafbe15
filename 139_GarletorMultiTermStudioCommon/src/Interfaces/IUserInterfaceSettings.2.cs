using System.Drawing;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.Settings;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	/// <summary>
	/// The interface for general user interface settings. The majority of settings are editor related.
	/// </summary>
	public interface IUserInterfaceSettings
	{
		/// <summary>
		/// Hit background color for hits without matching filter
		/// </summary>
		Color TermBackgroundColorNoFiltermatch { get; set; }

		/// <summary>
		/// Keep synonym order when showing editor
		/// </summary>
		bool KeepSynonymOrder { get; set; }
		
	}
}
