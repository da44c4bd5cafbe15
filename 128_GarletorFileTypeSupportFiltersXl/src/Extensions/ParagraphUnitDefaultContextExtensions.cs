/*
 * Reads and writes metadata on a paragraph unit's default context, which is the context at index 0
 * of its context list. DefaultContext throws InvalidOperationException when the unit has no
 * contexts object, or when its list is null or empty. The three metadata helpers all go through
 * DefaultContext, so they throw in the same cases.
 */
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Extensions
{
	internal static class ParagraphUnitDefaultContextExtensions
	{
		public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
		{
			IParagraphUnitProperties paragraphUnitProperties = paragraphUnit.Properties;

			if(paragraphUnitProperties.Contexts == null)
			{
				throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");
			}

			if(paragraphUnitProperties.Contexts.Contexts == null || paragraphUnitProperties.Contexts.Contexts.Count == 0)
			{
				throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
			}

			// Only the first context is used; any other contexts are ignored by these helpers.
			return paragraphUnitProperties.Contexts.Contexts[0];
		}

		public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			IContextInfo defaultContext = paragraphUnit.DefaultContext();
			return defaultContext.GetMetaData(metadataKey);
		}

		public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
		{
			IContextInfo defaultContext = paragraphUnit.DefaultContext();
			// Writes into the context object held by the unit, so the change shows up on the
			// paragraph unit itself.
			defaultContext.SetMetaData(metadataKey, metadataValue);
		}

		public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			IContextInfo defaultContext = paragraphUnit.DefaultContext();
			return defaultContext.MetaDataContainsKey(metadataKey);
		}
	}
}
