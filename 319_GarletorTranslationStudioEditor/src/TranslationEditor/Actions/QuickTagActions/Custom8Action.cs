/*
 * Defines the eighth numbered custom quick-tag command, default shortcut Ctrl+Shift+8. It passes
 * the extended-character default id and slot 8 to the shared quick-tag base, and Reset loads its
 * icon and texts from resources.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.D8)]
	class Custom8Action : AbstractQuickTagAction
	{
		public Custom8Action(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.ExtendedCharacter, 8)
		{
		}

        protected override void Reset()
        {
            Icon = ImageResources.quickTagDefault;
            Text = StringResources.QuickTagCustom8_Name;
            ToolTipText = StringResources.QuickTagCustom8_Name;
        }
    }
}
