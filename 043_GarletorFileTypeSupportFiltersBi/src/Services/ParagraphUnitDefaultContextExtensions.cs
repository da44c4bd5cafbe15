/*
 * Returns a paragraph unit's default context, which is the entry at index 0 of its context list.
 * It throws InvalidOperationException instead of returning null when Contexts is null, or when its
 * list is null or empty.
 */
using System;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services
{
	internal static class ParagraphUnitDefaultContextExtensions
	{
		public static IContextInfo DefaultContext(this IParagraphUnit paragraphUnit)
		{
			IParagraphUnitProperties properties = paragraphUnit.Properties;
			if (properties.Contexts == null)
			{
				throw new InvalidOperationException("The paragraph unit supplied should always have Contexts properties defined!");
			}
			if (properties.Contexts.Contexts == null || properties.Contexts.Contexts.Count == 0)
			{
				throw new InvalidOperationException("The paragraph unit supplied should always have a default ContextInfo defined at index 0!");
			}
			return properties.Contexts.Contexts[0];
		}
	}
}
