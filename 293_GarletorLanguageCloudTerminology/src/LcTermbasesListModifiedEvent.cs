namespace Garletor.LanguageCloud.TerminologyProvider
{
	/// <summary>
	/// Carries no data; only the type tells listeners what happened.
	/// </summary>
	public class LcTermbasesListModifiedEvent
	{
		//Event to be fired once the list of Termbases is modified
	}
}
