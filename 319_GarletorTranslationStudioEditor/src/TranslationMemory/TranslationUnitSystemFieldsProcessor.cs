using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
	/// <summary>
	/// Processes the system fields of a TU: unless the default metadata (creation and modification date and user)
	/// is populated, the dates are replaced with the current date and the users with the current user.
	/// </summary>
	public class TranslationUnitSystemFieldsProcessor
	{
		private readonly IEnumerable<KeyValuePair<string, string>> _metaData;
		private readonly SystemFields _systemFields;
		private readonly string _userId;

		public TranslationUnitSystemFieldsProcessor(IEnumerable<KeyValuePair<string, string>> metaData, SystemFields systemFields, string userId)
		{
			_metaData = metaData;
			_systemFields = systemFields;
			_userId = userId;
		}

		public SystemFields GetProcessedSystemFields()
		{
			// Any of the four keys missing means all four system fields are overwritten.
			if (!IsDefaultMetaDataPopulated())
			{
				 ResetSystemFields();
			}

			return _systemFields;
		}

		private void ResetSystemFields()
		{
			// Creation and change dates are read separately, so they may differ by a few ticks.
			_systemFields.CreationDate = DateTime.UtcNow;
			_systemFields.CreationUser = _userId;
			_systemFields.ChangeDate = DateTime.UtcNow;
			_systemFields.ChangeUser = _userId;
		}

		private bool IsDefaultMetaDataPopulated()
		{
			// Null metadata counts as not populated and triggers a reset.
			if (_metaData == null)
			{
				return false;
			}

			var keyMetadata = new[] {"created_on", "created_by", "modified_on", "last_modified_by"};
			// Counts matches rather than distinct keys, so a duplicate key can stand in for a
			// missing one, for example two "created_on" plus "created_by" and "modified_on" make
			// 4.
			return _metaData.Count(field => keyMetadata.Contains(field.Key)) == 4;
		}
	}
}
