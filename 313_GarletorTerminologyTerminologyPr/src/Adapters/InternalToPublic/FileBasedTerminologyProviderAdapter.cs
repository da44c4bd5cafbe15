/*
 * Wraps an internal file-based terminology provider so it can be used through the public provider,
 * import, export and IStudioTermbase interfaces. The base adapter receives the same internal
 * object for the common provider members, while this class keeps its own typed reference for the
 * file-specific calls. Each call here uses null-conditional access, so without an internal
 * provider the call does nothing and returns zero or an empty list. Public entries are sent in
 * through ToInternalEntry and come back through ToPublicEntry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal;
using Garletor.Terminology.TerminologyProvider.Core.Termbase;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic
{
	[ExcludeFromCodeCoverage]
	internal class FileBasedTerminologyProviderAdapter : TerminologyProviderAdapter, ITerminologyExport, ITerminologyImport, IStudioTermbase
	{
		private readonly Garletor.TranslationResourcesApi.TB.IFileBasedTerminologyProvider _internalProvider;

		public FileBasedTerminologyProviderAdapter(Garletor.TranslationResourcesApi.TB.IFileBasedTerminologyProvider internalProvider) : base(internalProvider)
		{
			_internalProvider = internalProvider;
		}

		/// <summary>
		/// Falls back to 0 when there is no internal provider.
		/// </summary>
		public int TotalTermCount => _internalProvider?.TotalTermCount ?? 0;

		#region ITerminologyExport

		/// <summary>
		/// The format is mapped only when a provider exists; the null-conditional call skips
		/// argument evaluation entirely when it is null.
		/// </summary>
		public void Export(TerminologyExportType exportFormatType, string path)
		{
			_internalProvider?.Export(ToInternalExportType(exportFormatType), path);
		}

		public void Export(TerminologyExportType exportFormatType, string path, Dictionary<string, string> exportProperties)
		{
			_internalProvider?.Export(ToInternalExportType(exportFormatType), path);
		}

		#endregion ITerminologyExport

		#region ITerminologyImport

		public void Import(TerminologyImportType importType, string importFile, string termbaseDefinition = null)
		{
			_internalProvider?.Import(ToInternalImportType(importType), importFile, termbaseDefinition);
		}

		public void Import(TerminologyImportType importType, List<string> importFiles, Dictionary<string, string> importProperties = null)
		{
			_internalProvider?.Import(ToInternalImportType(importType), importFiles, importProperties);
		}

		#endregion ITerminologyImport

		#region Private methods

		/// <summary>
		/// Only MTF is mapped. Any other value, including a number cast into the enum, raises
		/// ArgumentException before the internal provider is called.
		/// </summary>
		private Garletor.TranslationResourcesApi.TB.TerminologyExportType ToInternalExportType(TerminologyExportType externalExportType)
		{
			switch (externalExportType)
			{
				case TerminologyExportType.MTF:
					return Garletor.TranslationResourcesApi.TB.TerminologyExportType.MTF;

				default:
					throw new ArgumentException(@"Invalid export type", nameof(externalExportType));
			}
		}

		private Garletor.TranslationResourcesApi.TB.TerminologyImportType ToInternalImportType(TerminologyImportType externalImportType)
		{
			switch (externalImportType)
			{
				case TerminologyImportType.MTF:
					return Garletor.TranslationResourcesApi.TB.TerminologyImportType.MTF;

				default:
					throw new ArgumentException(@"Invalid import type", nameof(externalImportType));
			}
		}

		#endregion Private methods

		#region IStudioTermbase

		public List<int> GetEntriesIDs ()
		{
			return _internalProvider?.GetEntriesIDs () ?? new List<int> ();
		}

		/// <summary>
		/// Returns the internal provider's result for the added entry, or 0 when there is no
		/// provider.
		/// </summary>
		public int AddEntry(Entry entry)
		{
			return _internalProvider?.AddEntry(entry.ToInternalEntry()) ?? 0;
		}

		public void UpdateEntry(Entry entry)
		{
			_internalProvider?.UpdateEntry (entry.ToInternalEntry ());
		}

		/// <summary>
		/// lastSeenId and pageSize are passed unchanged to the internal provider. Each returned
		/// entry is converted in order, and a null item becomes a null element in the result.
		/// </summary>
		public List<Entry> GetEntries(int lastSeenId = 0, int pageSize = 200)
		{
			var internalEntries = _internalProvider?.GetEntries(lastSeenId, pageSize) ?? new List<Garletor.TranslationResourcesApi.TB.Entry>();
			var results = new List<Entry>();

			foreach (var internalEntry in internalEntries)
			{
				results.Add(internalEntry.ToPublicEntry());
			}

			return results;
		}

		#endregion IStudioTermbase
	}
}
