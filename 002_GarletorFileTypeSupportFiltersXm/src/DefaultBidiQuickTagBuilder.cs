/*
 * Supplies the base class's default bidi quick tags as a list; the static method starts from an
 * empty list, while the protected overload appends the defaults to the caller's list and returns
 * that same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;

namespace Garletor.FileTypeSupport.Filters.Xml
{
	public class DefaultBidiQuickTagBuilder : AbstractQuickTagBuilder
	{
		/// <inheritdoc cref="BuildDefaultBidiQuickTags(IList{IQuickTag})"/>
		public static IList<IQuickTag> BuildDefaultBidiQuickTags()
		{
			DefaultBidiQuickTagBuilder builder = new DefaultBidiQuickTagBuilder();
			var quickTags = new List<IQuickTag>();

			return builder.BuildDefaultBidiQuickTags(quickTags);
		}

		protected IList<IQuickTag> BuildDefaultBidiQuickTags(IList<IQuickTag> quickTags)
		{
			var list = CreateDefaultBidiQuickTags();
			foreach (var quickTag in list)
			{
				quickTags.Add(quickTag);
			}

			return quickTags;
		}
	}
}
