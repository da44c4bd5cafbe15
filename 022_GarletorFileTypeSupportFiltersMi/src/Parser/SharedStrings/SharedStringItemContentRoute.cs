/*
 * Builds shared strings from the entities of one si item. Every entity is accepted and appended to
 * the current string in SharedStringsParserContext, and each one is marked handled. When the si
 * tag that is not a start tag arrives, it is appended as well, and then the collected string is
 * built and stored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.SharedStrings
{
	internal class SharedStringItemContentRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly SharedStringsParserContext _sharedStringsParserContext;

		public SharedStringItemContentRoute(SharedStringsParserContext sharedStringsParserContext,
			DispatchContext dispatchContext)
		{
			_sharedStringsParserContext = sharedStringsParserContext;
			_dispatchContext = dispatchContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Accepts every entity, so it handles whatever the dispatch offers it.
			return true;
		}

		public void Handle(Entity entity)
		{
			if (entity.LocalName != "si")
			{
				AppendToCurrentSharedString(entity);
			}
			else
			{
				HandleSharedStringItem(entity);
			}

			_dispatchContext.SetEntityHandled();
		}

		private void HandleSharedStringItem(Entity entity)
		{
			AppendToCurrentSharedString(entity);

			// A start tag only opens the item, while the closing si tag finishes it, so the build
			// happens after that tag has been appended.
			if (!entity.IsStartTag())
			{
				_sharedStringsParserContext.BuildAndStoreCurrentSharedString();
			}
		}

		private void AppendToCurrentSharedString(Entity entity)
		{
			if (entity.EntityType == EntityType.Text)
			{
				// Changes entity.Value in place, case-insensitively: "a_x000D_b" or "a_X000d_b"
				// becomes "ab" before it is appended.
				entity.Value = Regex.Replace(entity.Value, "_x000D_", string.Empty, RegexOptions.IgnoreCase);
			}

			_sharedStringsParserContext.AppendToCurrentSharedString(entity);
		}
	}
}
