/*
 * Decides whether a translation memory needs reindexing, alignment or a model rebuild; a storage
 * failure during the check becomes a warning to the user and a null result.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.LanguagePlatform.TranslationMemoryImpl;

namespace Garletor.TranslationStudio.TranslationMemoryManager;
public class TranslationMemoryMaintenance
{
	private readonly IMessageService _messageService;
	public TranslationMemoryMaintenance(IMessageService messageService)
	{
		_messageService = messageService;
	}
	/// <summary>
	/// Null means the memory could not be opened, so callers can tell that apart from false, which
	/// means no maintenance is needed.
	/// </summary>
	public bool? MaintenanceNeeded(ITranslationMemory translationMemory)
	{
		try
		{
			return CheckMantainaceRequired(translationMemory);
		}
		catch (StorageException)
		{
			var message = string.Format(StringResources.OpenTranslationMemory_TMNotFoundToRemove, translationMemory.Name);
			_messageService.ShowWarning(message, StringResources.OpenTranslationMemory_TMNotAvailable);
			return null;
		}
	}

	protected virtual bool? CheckMantainaceRequired(ITranslationMemory translationMemory)
	{
		// The checks short-circuit, so the later ones run only while the earlier ones return
		// false.
		return TranslationMemoryUpgradeUtil.TranslationMemoryRequiresReindex(translationMemory) ||
			   TranslationMemoryUpgradeUtil.TranslationMemoryRequiresAlignment(translationMemory) ||
			   TranslationMemoryUpgradeUtil.TranslationMemoryRequiresModelRebuild(translationMemory);
	}
}
