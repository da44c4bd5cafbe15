namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
	// We need to make this public so that extensions can add/remove properties to the settings
	public interface IHistorySettings
	{
		/// <summary>
		/// Single history option, exposed through an interface so settings can be extended.
		/// </summary>
		bool PreserveOnCopy { get; set; }
	}
}
