namespace Garletor.TranslationStudio.Common.ProjectUpgrade
{
	/// <summary>
	/// Names the project upgrade and the new project wizard share.
	/// </summary>
	public static class ProjectUpgradeConstants
	{
		/// <summary>
		/// The list of the languages the user added to the studio's language database (custom languages); no
		/// part keeps such a list, so it holds no language codes.
		/// </summary>
		public const string CUSTOMLANGDBSETTINGSKEYSTRING = "";
	}
}
