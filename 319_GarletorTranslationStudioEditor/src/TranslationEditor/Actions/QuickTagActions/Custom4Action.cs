/*
 * Defines the fourth numbered custom quick-tag command, with Ctrl+Shift+4 as its default shortcut.
 * It passes the extended-character default id and slot 4 to the shared quick-tag base and sets its
 * icon and resource texts in Reset.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	[Shortcut(Keys.Control | Keys.Shift | Keys.D4)]
	class Custom4Action : AbstractQuickTagAction
	{
		public Custom4Action(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.ExtendedCharacter, 4)
		{
		}

        protected override void Reset()
        {
            Icon = ImageResources.quickTagDefault;
            Text = StringResources.QuickTagCustom4_Name;
            ToolTipText = StringResources.QuickTagCustom4_Name;
        }
    }
}
