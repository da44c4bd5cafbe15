/*
 * The downloaded JSON is deserialized into a content model document, and its target language is
 * checked against the project file's. Each file's paragraph units are then walked, and only the
 * target segments the segment processor accepts, by paragraph unit id and segment number, are
 * used. Their creator, last modifier and revision authors are gathered into one list. The list
 * keeps first-seen order and has no duplicates or blank ids. Empty content, a null document or a
 * language mismatch all give an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.CultureMetadataManager;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.SegmentProcessors;
using ISegmentProcessor = Garletor.ProjectApi.Implementation.SegmentProcessors.ISegmentProcessor;

namespace Garletor.TranslationStudio.LanguageCloud.ProjectOperations.DownloadTaskFileOperationHandlers
{
	/// <summary>
	/// Collects the users a downloaded cloud document names: who made and who last changed the translation of each target
	/// segment the segment processor takes, and the authors of its revisions. A document of another target language than
	/// the project file's names none of the file's users.
	/// </summary>
	public class BcmDocumentUsersCollector : IDocumentUsersCollector
	{
		/// <summary>
		/// This is the raw document JSON, and it may be null or empty.
		/// </summary>
		private readonly string _bcmDocumentContent;
		private readonly IProjectFile _projectFile;
		private readonly ISegmentProcessor _segmentProcessor;
		private readonly ICultureMetadataManager _cultureMetadataManager;

		public BcmDocumentUsersCollector(string bcmDocumentContent, IProjectFile projectFile, ISegmentProcessor segmentProcessor,
			ICultureMetadataManager cultureMetadataManager)
		{
			_bcmDocumentContent = bcmDocumentContent;
			_projectFile = projectFile;
			_segmentProcessor = segmentProcessor;
			_cultureMetadataManager = cultureMetadataManager;
		}

		public IList<string> GetUserIds()
		{
			var userIds = new List<string>();
			if (string.IsNullOrEmpty(_bcmDocumentContent))
			{
				return userIds;
			}

			// A MaxDepth of 200 lets deeply nested content deserialize. JSON nested deeper makes
			// Json.NET throw, and nothing here catches it.
			var document = JsonConvert.DeserializeObject<Document>(_bcmDocumentContent, new JsonSerializerSettings { MaxDepth = 200 });
			if (document == null || !IsProjectFileLanguage(document.TargetLanguageCode))
			{
				return userIds;
			}

			foreach (ParagraphUnit paragraphUnit in document.Files.SelectMany(f => f.ParagraphUnits))
			{
				// A paragraph unit without a target contributes no segments.
				foreach (Segment segment in paragraphUnit.Target?.AllSubItems.OfType<Segment>() ?? Enumerable.Empty<Segment>())
				{
					// The segment processor decides per paragraph unit id and segment number, so
					// unselected segments add no users.
					if (!_segmentProcessor.ShouldProcess(paragraphUnit.Id, segment.SegmentNumber))
					{
						continue;
					}
					Add(userIds, segment.TranslationOrigin?.CreatedBy);
					Add(userIds, segment.TranslationOrigin?.ModifiedBy);
					// Revision authors are found among the segment's sub-items, after the
					// translation origin's two users.
					foreach (RevisionContainer revision in segment.AllSubItems.OfType<RevisionContainer>())
					{
						Add(userIds, revision.Author);
					}
				}
			}
			return userIds;
		}

		private bool IsProjectFileLanguage(string languageCode)
		{
			// Missing information counts as a match. With no document language code, or no culture
			// on the project file, users are still collected.
			CultureInfo fileCulture = _projectFile?.Language?.CultureInfo;
			if (string.IsNullOrEmpty(languageCode) || fileCulture == null)
			{
				return true;
			}
			// The code is normalized through the culture manager when it yields a culture,
			// otherwise the raw code is compared. For example, a document code of "en-us" and a
			// file culture of "en-US" match because case is ignored.
			CultureInfo documentCulture = _cultureMetadataManager?.GetStableCultureInfo(languageCode);
			string documentName = documentCulture?.Name ?? languageCode;
			return string.Equals(documentName, fileCulture.Name, StringComparison.OrdinalIgnoreCase);
		}

		private static void Add(List<string> userIds, string userId)
		{
			// If CreatedBy and ModifiedBy are both "u1", the list gets "u1" once. Null, empty and
			// whitespace ids are dropped.
			if (!string.IsNullOrWhiteSpace(userId) && !userIds.Contains(userId))
			{
				userIds.Add(userId);
			}
		}
	}
}
