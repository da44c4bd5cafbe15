using System;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI.QuickTagsUI
{
	/// <summary>
	/// Type of tag
	/// </summary>
	public enum QuickTagType
	{
		StandAloneTag = 0,
		TagPair = 1,
		/// <summary>
		/// Value 2 is skipped; keep these explicit numbers unchanged.
		/// </summary>
		Entity = 3,
		StandAloneText = 4,
		TextPair = 5,
		Custom = 6
	}
}
