namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	// We need to make this public so that extensions can add/remove properties to the settings
	public interface ISearchSettings
	{
		/// <summary>
		/// Search limits shared through the settings service.
		/// </summary>
		int MaximumHits { get; set; }

		bool MatchIndexes { get; set; }
	}
}
