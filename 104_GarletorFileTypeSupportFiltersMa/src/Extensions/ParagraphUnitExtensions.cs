/*
 * Helpers on paragraph units built around the default context, which is the first entry in the
 * unit's context list. DefaultContext throws InvalidOperationException when the contexts object is
 * missing or its list is null or empty. The metadata getters and the setter all go through it, so
 * they throw in the same cases. The remaining helpers append contexts or set the structure info
 * directly.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Markdown.Extensions
{
	internal static class ParagraphUnitExtensions
	{
		public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
		{
			var paragraphUnitProperties = paragraphUnit.Properties;
			if (paragraphUnitProperties.Contexts == null)
			{
				throw new InvalidOperationException(StringResources.MissingParagraphUnitContextProperties);
			}

			// A null or empty list fails with a different message from a missing contexts object.
			if (paragraphUnitProperties.Contexts.Contexts == null ||
			    paragraphUnitProperties.Contexts.Contexts.Count == 0)
			{
				throw new InvalidOperationException(StringResources
					.MissingParagraphUnitDefaultContextInfoMessage);
			}

			return paragraphUnitProperties.Contexts.Contexts[0];
		}

		public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			var defaultContext = paragraphUnit.DefaultContext();

			return defaultContext.GetMetaData(metadataKey);
		}

		public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			var defaultContext = paragraphUnit.DefaultContext();

			return defaultContext.MetaDataContainsKey(metadataKey);
		}

		public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit,
			string metadataKey, string metadataValue)
		{
			//this should only be done in paragraph units where all the segments inside of them will share 
			//this metadata
			var defaultContextInfo = paragraphUnit.DefaultContext();
			defaultContextInfo.SetMetaData(metadataKey, metadataValue);
		}

		public static void AddContextInfo(this IParagraphUnit paragraphUnit,
			IContextInfo contextInfo)
		{
			paragraphUnit.Properties.Contexts.Contexts.Add(contextInfo);
		}

		public static void AddContextInfos(this IParagraphUnit paragraphUnit,
			IEnumerable<IContextInfo> contextInfos)
		{
			foreach (var contextInfo in contextInfos)
			{
				// Each incoming context is added as its Clone, whereas AddContextInfo adds the
				// given instance itself.
				paragraphUnit.Properties.Contexts.Contexts.Add((IContextInfo)contextInfo.Clone());
			}
		}

		public static void AddStructureInfo(this IParagraphUnit paragraphUnit, IStructureInfo structureInfo)
		{
			// Replaces any structure info already set on the unit instead of adding to it.
			paragraphUnit.Properties.Contexts.StructureInfo = structureInfo;
		}
	}
}
