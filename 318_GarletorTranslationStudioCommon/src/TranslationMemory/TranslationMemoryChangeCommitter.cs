/*
 * Pushes edits and deletions of translation units back to a translation provider's language
 * direction and reports the outcome to the user. The single-unit methods wrap the unit in a
 * one-element array and hand it to the batch methods, so all checks live in CommitEdits and
 * CommitDeletes. An edit is refused with an information message when the provider does not support
 * updates or is read-only. Otherwise the returned import results are scanned, and any failures are
 * gathered into one message that is both shown and logged. A delete needs the direction to be a
 * translation memory direction, and a mismatch between requested and deleted counts is reported.
 */
using System;
using System.Text;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.Desktop.Platform.PluginManagement;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
	public class TranslationMemoryChangeCommitter : ITranslationMemoryChangeCommitter
	{
		/// <summary>
		/// Resolved once through the plugin manager and shared by every instance of the class.
		/// </summary>
		private static readonly ILogger _log = StudioPluginManager.Resolve<ILogger<TranslationMemoryChangeCommitter>>();

		private readonly ITranslationProviderLanguageDirection _translationProviderLanguageDirection;

		public TranslationMemoryChangeCommitter(ITranslationProviderLanguageDirection translationProviderLanguageDirection)
		{
			_translationProviderLanguageDirection = translationProviderLanguageDirection;
		}

		/// <summary>
		/// True only when a direction was supplied and it is a translation memory direction, which
		/// is the same cast CommitDeletes needs before it can delete.
		/// </summary>
		public bool SupportsDelete
		{
			get
			{
				if(_translationProviderLanguageDirection == null)
				{
					return false;
				}
				return _translationProviderLanguageDirection is ITranslationMemoryLanguageDirection;
			}
		}

		public void CommitEdit(TranslationUnit editedTu)
		{
			if (editedTu == null)
			{
				throw new ArgumentNullException("editedTu");
			}
			CommitEdits(new TranslationUnit[] { editedTu });
		}

		public void CommitEdits(TranslationUnit[] editedTus)
		{
			// A null or empty batch returns without contacting the provider or showing any
			// message.
			if (editedTus == null || editedTus.Length == 0)
			{
				return;
			}

			if (!_translationProviderLanguageDirection.TranslationProvider.SupportsUpdate)
			{
				GlobalServices.MessageService.ShowInformation(StringResources.TranslationMemoryChangeCommitter_TranslationMemoryDoesNotSupportUpdate);
				return;
			}
			if (_translationProviderLanguageDirection.TranslationProvider.IsReadOnly)
			{
				GlobalServices.MessageService.ShowInformation(StringResources.TranslationMemoryChangerCommitter_TranslationMemoryIsReadOnly);
				return;
			}

			// Results are paired with the submitted units by index, so editedTus[i] is used to
			// name the unit behind results[i].
			ImportResult[] results = _translationProviderLanguageDirection.UpdateTranslationUnits(editedTus);

			if (results != null)
			{
				StringBuilder sb = new StringBuilder();
				bool hasError = false;

				for (int i = 0; i < results.Length; ++i)
				{
					ImportResult result = results[i];
					// A result counts as failed when its action is Error or when it carries any
					// non-zero error code, whatever its action is.
					bool isError = result.Action == Garletor.LanguagePlatform.TranslationMemory.Action.Error || result.ErrorCode != 0;
					if (isError)
					{
						// The heading is appended only before the first failure, so three failures
						// give one heading followed by three unit/code lines.
						if (!hasError)
						{
							sb.AppendLine(StringResources.TranslationMemoryChangeCommitter_ErrorsWhenCommittingEdits);
							hasError = true;
						}
						string tuIdString = GetTuIdString(editedTus[i].ResourceId);
						sb.AppendFormat(StringResources.TranslationMemoryChangeCommitter_TuAndErrorCode, tuIdString, result.ErrorCode);
					}
				}
				// Called even when nothing failed, because it does nothing unless hasError is set.
				DisplayAndLogError(sb, hasError);
			}
		}

		private static void DisplayAndLogError(StringBuilder sb, bool hasErrors)
		{
			if (hasErrors)
			{
				GlobalServices.MessageService.ShowError(sb.ToString());
				_log.LogError("CommitEdits: " + sb.ToString());			
			}
		}

		/// <summary>
		/// Returns the numeric id as text, so Id 42 gives "42". A null token or an id of 0 falls
		/// back to the no-id resource string.
		/// </summary>
		private string GetTuIdString(PersistentObjectToken resourceToken)
		{
			string tuIdString;

			if (resourceToken != null && resourceToken.Id != 0)
			{
				tuIdString = resourceToken.Id.ToString();
			}
			else
			{
				tuIdString = StringResources.TranslationMemoryChangeCommitter_NoTuId;
			}
			return tuIdString;
		}

		public void CommitDelete(TranslationUnit deletedTu)
		{
			if (deletedTu == null)
			{
				throw new ArgumentNullException("deletedTu");
			}
			CommitDeletes(new TranslationUnit[] { deletedTu });
		}

		public void CommitDeletes(TranslationUnit[] deletedTus)
		{
			if (deletedTus == null || deletedTus.Length == 0)
			{
				return;
			}

			ITranslationMemoryLanguageDirection tmLangDirection = _translationProviderLanguageDirection as ITranslationMemoryLanguageDirection;

			if(tmLangDirection == null)
			{
				_log.LogError(
					"CommitDeletes: could not cast ITranslationProvider to ITranslationMemory, so cannot perform deletes.");
				return;
			}

			int expectedCount = deletedTus.Length;
			// Deletion works by resource token, so each unit's ResourceId is taken in input order.
			PersistentObjectToken[] tus2Delete = Array.ConvertAll(deletedTus, tu => tu.ResourceId);

			if (tmLangDirection.TranslationProvider.IsReadOnly)
			{
				GlobalServices.MessageService.ShowInformation(StringResources.TranslationMemoryChangerCommitter_TranslationMemoryIsReadOnly);
				return;
			}

			int deletedCount = tmLangDirection.DeleteTranslationUnits(tus2Delete);
			// The provider returns how many units it removed. Requesting 5 and getting 3 shows and
			// logs an error that quotes both numbers, and nothing is retried.
			if (deletedCount != expectedCount)
			{
				string displayError = string.Format(StringResources.TranslationMemoryChangeCommitter_DeletedTuCountNotMatchExpected, expectedCount, deletedCount);
				GlobalServices.MessageService.ShowError(displayError);

				_log.LogError(
					$"CommitDeletes: possible error - the number of TUs actually deleted ({deletedCount}) did not match the" +
					$" number of TUs that were requested to be deleted ({expectedCount})");
			}
		}
	}
}
