/*
 * Flags Word field start markup so that listed fields are marked for recalculation (w:dirty) or
 * locked against updating (w:fldLock). SetCorrespondingFieldDirtyStatus is the entry point. It
 * checks the SetDirtyFields setting and the two name lists, parses the tag string into entities,
 * edits the first field start entity, and serialises the entities back. A user-information field
 * passed as not updatable is locked instead of marked dirty.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.Field
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
	using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
	using Word.Field;

	internal class DirtyFieldService
	{
		private readonly DocxWriterContext _docxWriterContext;
		private readonly ParseStringToEntitiesService _parseStringToEntitiesService;

		/// <summary>
		/// Matched case-insensitively. A field listed here gets w:dirty unless it is a
		/// user-information field flagged as not updatable.
		/// </summary>
		private static readonly IReadOnlyList<string> DirtyFields = new List<string>
		{
			"CREATEDATE",
			"DATE",
			"EDITTIME",
			"PRINTDATE",
			"SAVEDATE",
			"TIME",
			"COMPARE",
			"DOCVARIABLE",
			"IF",
			"DOCPROPERTY",
			"INFO",
			"AUTHOR",
			"COMMENTS",
			"FILENAME",
			"FILESIZE",
			"KEYWORDS",
			"LASTSAVEDBY",
			"NUMCHARS",
			"NUMPAGES",
			"NUMWORDS",
			"SUBJECT",
			"TEMPLATE",
			"TITLE",
			"INDEX",
			"TOA",
			"TOC",
			"REF",
			"QUOTE",
			"STYLEREF",
			"REVNUM",
			"SECTION",
			"SEQ",
			"USERADDRESS",
			"USERINITIALS",
			"USERNAME",
			"MERGEFIELD"
		};

		/// <summary>
		/// These names get w:fldLock when it is not already present. They never get w:dirty,
		/// because they are absent from DirtyFields.
		/// </summary>
		private static readonly IReadOnlyList<string> LockedFields = new List<string>
		{
			"AUTOTEXT",
			"AUTOTEXTLIST",
		};

		public DirtyFieldService(DocxWriterContext docxWriterContext, ParseStringToEntitiesService parseStringToEntitiesService)
		{
			_docxWriterContext = docxWriterContext;
			_parseStringToEntitiesService = parseStringToEntitiesService;
		}

		public virtual string SetCorrespondingFieldDirtyStatus(string fieldName, string fieldStartSectionTags, bool isNotUpdatableField = false)
		{
			// With the setting off, the markup comes back exactly as passed in, without being
			// parsed.
			if (!_docxWriterContext.CommonSettings.SetDirtyFields)
			{
				return fieldStartSectionTags;
			}

			// Only names in one of the two lists go further. A user-information field outside both
			// lists is returned unchanged, whatever isNotUpdatableField says.
			if (!IsDirtyField(fieldName) && !IsLockedField(fieldName))
			{
				return fieldStartSectionTags;
			}

			var entities = _parseStringToEntitiesService.ParseStreamToEntities(fieldStartSectionTags);

			var fieldStartEntity = FindFieldStartEntity(entities);

			// Markup with no simple or complex field start is returned as the original string
			// rather than reserialised.
			if (fieldStartEntity == null)
			{
				return fieldStartSectionTags;
			}

			// Neither step overwrites an attribute already on the element. Example: "date" matches
			// DATE case-insensitively and gains w:dirty, while "AUTOTEXT" gains only w:fldLock.
			SetFieldStatusWhenLocked(fieldName, fieldStartEntity, isNotUpdatableField);
			SetFieldStatusWhenDirty(fieldName, fieldStartEntity, isNotUpdatableField);

			return entities.CollectTagContent();
		}

		public virtual bool IsDirtyField(string fieldName)
		{
			return DirtyFields.Contains(fieldName, StringComparer.OrdinalIgnoreCase);
		}

		private bool IsLockedField(string fieldName)
		{
			return LockedFields.Contains(fieldName, StringComparer.OrdinalIgnoreCase);
		}

		private Entity FindFieldStartEntity(IEnumerable<Entity> fieldStartSectionEntities)
		{
			// Only the first field start is taken, so any later field start in the same section is
			// not edited.
			return fieldStartSectionEntities.FirstOrDefault(e => e.IsSimpleFieldStart() || e.IsComplexFieldStart());
		}

		private void SetFieldStatusWhenDirty(string fieldName, Entity fieldStartEntity, bool isNotUpdatableField)
		{
			if (fieldStartEntity.HasAttribute("w:dirty"))
			{
				return;
			}

			if (IsDirtyField(fieldName) && !IsUserInformationLockedField(fieldName, isNotUpdatableField))
			{
				fieldStartEntity.AddBooleanAttribute("w:dirty", true);
			}
		}

		private void SetFieldStatusWhenLocked(string fieldName, Entity fieldStartEntity, bool isNotUpdatableField)
		{
			if (fieldStartEntity.HasAttribute("w:fldLock"))
			{
				return;
			}

			if (IsLockedField(fieldName) || IsUserInformationLockedField(fieldName, isNotUpdatableField))
			{
				fieldStartEntity.AddBooleanAttribute("w:fldLock", true);
			}
		}

		/// <summary>
		/// True only when FieldHelpers counts the name as user information and the caller marked
		/// the field as not updatable.
		/// </summary>
		private bool IsUserInformationLockedField(string fieldName, bool isNotUpdatedField)
		{
			return FieldHelpers.IsUserInformationField(fieldName) & isNotUpdatedField;
		}
	}
}
