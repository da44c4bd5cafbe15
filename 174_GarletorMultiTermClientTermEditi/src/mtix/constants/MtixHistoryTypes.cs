/*
 * String names for the origination and modification history kinds.
 */
namespace Garletor.MultiTerm.Client.TermEditing.mtix.constants
{
	public class MtixHistoryTypes
	{
		public const string ORIGINATION = "origination";
		public const string MODIFICATION = "modification";
	}
}
