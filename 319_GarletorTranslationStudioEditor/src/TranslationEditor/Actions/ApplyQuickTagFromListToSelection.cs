using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.Core.Utilities.IntegrationApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;
using Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions
{
	/// <summary>
	/// The quick tag list: offers the active source segment's tags, then the active document's quick tags, in a
	/// <see cref="QuickTagListForm"/>; the chosen one is applied to the target selection (a tag pair round it, else the
	/// tag at the caret).
	/// </summary>
	internal class ApplyQuickTagFromListToSelection : AbstractAction
	{
		private readonly IActiveSegmentCondition _condition;
		private readonly IActiveQuickTagsHandler _handler;
		private readonly IStudioWindow _studioWindow;

		public ApplyQuickTagFromListToSelection(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler, IStudioWindow studioWindow)
		{
			_condition = condition;
			_handler = handler;
			_studioWindow = studioWindow;
		}

		protected override void OnInit()
		{
			base.OnInit();
			EnabledCondition = _condition;
		}

		public override void Execute()
		{
			var view = _condition.ActiveView as SideBySideDocumentEditingView;
			if (view?.TargetEditControl == null)
			{
				return;
			}
			var tags = new List<IQuickTag>();
			if (view.ActiveSourceSegment != null)
			{
				AddSourceTags(view.ActiveSourceSegment, tags);
			}
			tags.AddRange(_handler.GetAllQuickTags());
			if (tags.Count == 0)
			{
				return;
			}
			using (var form = new QuickTagListForm(tags))
			{
				if (form.ShowDialog(_studioWindow.DefaultOwnerWindow) == DialogResult.OK && form.SelectedQuickTag != null)
				{
					view.ApplyQuickTagToTargetControl(form.SelectedQuickTag);
				}
			}
		}

		/// <summary>
		/// Each tag pair and placeholder of the container, in document order, as a quick tag that inserts a copy of it
		/// (a tag pair without its content).
		/// </summary>
		private static void AddSourceTags(IAbstractContainerNode container, List<IQuickTag> tags)
		{
			foreach (var node in container)
			{
				var tag = (node as ITagPairContainerNode)?.TagPair ?? (IAbstractTag)(node as IPlaceholderTagNode)?.PlaceholderTag;
				if (tag != null)
				{
					var copy = (IAbstractMarkupData)tag.Clone();
					(copy as ITagPair)?.Clear();
					var properties = tag.TagProperties;
					tags.Add(new QuickTag
					{
						CommandId = properties.TagId.Id,
						CommandName = new LocalizableString(string.IsNullOrEmpty(properties.DisplayText) ? properties.TagContent : properties.DisplayText),
						Description = new LocalizableString(properties.TagContent),
						MarkupDataContent = { copy }
					});
				}
				if (node is IAbstractContainerNode child)
				{
					AddSourceTags(child, tags);
				}
			}
		}
	}
}
