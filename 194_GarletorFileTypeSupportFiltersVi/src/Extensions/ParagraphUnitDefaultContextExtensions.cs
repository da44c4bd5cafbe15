/*
 * Lets metadata be read and written on a paragraph unit's default context, which is taken to be
 * the first entry in its Contexts list. All three metadata helpers go through DefaultContext. So
 * each throws InvalidOperationException when the unit has no Contexts properties, or when that
 * list is null or empty, before any metadata is touched.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Visio.Extensions 
{
	internal static class ParagraphUnitDefaultContextExtensions
	{
		public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
		{
			var props = paragraphUnit.Properties;

			if (props.Contexts == null)
				throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");

			// Checking for null before Count avoids a null dereference. An empty list is treated
			// the same as a missing one.
			if (props.Contexts.Contexts == null || props.Contexts.Contexts.Count == 0)
				throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");

			// Index 0 is the convention for the default context. Any other contexts in the list
			// are never consulted by these helpers.
			return props.Contexts.Contexts[0];
		}

		public static string GetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			var defaultContext = paragraphUnit.DefaultContext();
			return defaultContext.GetMetaData(metadataKey);
		}

		public static void SetDefaultContextMetadata(this IParagraphUnit paragraphUnit, string metadataKey, string metadataValue)
		{
			var defaultContext = paragraphUnit.DefaultContext();

			defaultContext.SetMetaData(metadataKey, metadataValue);
		}

		public static bool DefaultContextContainsMetadata(this IParagraphUnit paragraphUnit, string metadataKey)
		{
			var defaultContext = paragraphUnit.DefaultContext();

			return defaultContext.MetaDataContainsKey(metadataKey);
		}
	}
}
