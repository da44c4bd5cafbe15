using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xml.Core
{
    /// <summary>
    /// Extension methods for the Paragraph unit class,
    /// mostly used to ensure default context metadata is accessible in an easier manner
    /// </summary>
    public static class ParagraphUnitExtensions
    {
        #region Default context helper methods
        /// <summary>
        /// Retrieves the value for the metadata found on the default context of
        /// the paragraph unit provided. Metadata values are represented as strings
        /// (regardless of the actual type of the underlying value is)
        /// </summary>
        /// <param name="paragraphUnit">Paragraph unit from which metadata will be extracted</param>
        /// <param name="metadataKey">Key for the requested metadata</param>
        /// <returns>Metadata value found on the default context or <c>null</c> if there is no metadata found for the specified key</returns>
        public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
        {
            // Goes through DefaultContext, so a paragraph unit without contexts throws
            // InvalidOperationException here instead of returning null.
            return paragraphUnit.DefaultContext().GetMetaData(metadataKey);
        }

		/// <summary>
		/// Sets the specified metadata on the default context of the paragraph unit provided
		/// </summary>
		/// <param name="paragraphUnit">The paragraph unit on whose default context the metadata will be set</param>
		/// <param name="metadataKey">The key of the metadata to set</param>
		/// <param name="metadataValue">Value to assign to specified metadata</param>
		public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
		{
			// The value is written to the first context only; any other contexts on the paragraph
			// unit are left unchanged.
			paragraphUnit.DefaultContext().SetMetaData(metadataKey, metadataValue);
		}

		/// <summary>
		/// Checks if the default context for the provided paragraph contains metadata
		/// for the specified key
		/// </summary>
		/// <param name="paragraphUnit">The paragraph unit from whose default context we need to retrieve data</param>
		/// <param name="metadataKey">Metadata key to be checked</param>
		/// <returns><c>true</c> if default context contains the specified metadata; <c>false</c> otherwise</returns>
		public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			// A missing key gives false, but a missing default context still throws rather than
			// returning false.
			return paragraphUnit.DefaultContext().MetaDataContainsKey(metadataKey);
		}

		/// <summary>
		/// The default context is by convention the one at index 0 of the paragraph unit's context
		/// list; every helper in this class reads or writes through this method.
		/// </summary>
		public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
		{
			var properties = paragraphUnit.Properties;

			// Checked separately from the list so the exception message tells which level is
			// missing.
			if (properties.Contexts == null)
				throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");

			// An empty list is treated like a null one, since index 0 would otherwise throw
			// ArgumentOutOfRangeException with a less clear message.
			if (properties.Contexts.Contexts == null || properties.Contexts.Contexts.Count == 0)
				throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");

			return properties.Contexts.Contexts[0];
		}
		#endregion		
	}
}
