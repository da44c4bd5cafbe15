/*
 * Declares two plain enums: reference link kinds and transaction kinds (origination or
 * modification).
 */
namespace Garletor.TranslationStudio.Terminology.Common.Entities
{
	public enum ReferenceType
	{
		Tlink,
		Clink,
		Ulink
	}

	public enum TransactionType
	{
		Origination,
		Modification
	}
}
