using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	/// <summary>
	/// The digit key matches the slot number passed to the base constructor; keep both in step when
	/// copying this class.
	/// </summary>
	[Shortcut(Keys.Control | Keys.Shift | Keys.D3)]
	class Custom3Action : AbstractQuickTagAction
	{
		/// <summary>
		/// The number selects which custom quick tag
		/// this command inserts.
		/// </summary>
		public Custom3Action(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler) : base(condition, handler, QuickTagDefaultId.Count, 3)
		{
		}

        /// <summary>
        /// Restores the label, tooltip and icon to the resource defaults.
        /// </summary>
        protected override void Reset()
        {
            Icon = ImageResources.quickTagDefault;
            Text = StringResources.QuickTagCustom3_Name;
            ToolTipText = StringResources.QuickTagCustom3_Name;
        }
    }
}
