/*
 * Supplies quick tags: standard ones by string id and custom ones by integer index. It can also
 * list them all, give each an icon, and raise QuickTagsChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

internal interface IActiveQuickTagsHandler
{
		event EventHandler QuickTagsChanged;

		IQuickTag GetStandardQuickTag(string id);

		IQuickTag GetCustomQuickTag(int idx);

		IEnumerable<IQuickTag> GetAllQuickTags();

		Icon GetIconForQuickTag(IQuickTag quickTag);
}
