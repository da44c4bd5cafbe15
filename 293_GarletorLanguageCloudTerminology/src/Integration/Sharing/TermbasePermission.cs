/*
 * Permissions a termbase can grant: manage content, read, or share.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing;

public enum TermbasePermission
{
	TERMINOLOGY_TERMBASE_MANAGE_CONTENT,
	TERMINOLOGY_TERMBASE_READ,
	SHARE
}
