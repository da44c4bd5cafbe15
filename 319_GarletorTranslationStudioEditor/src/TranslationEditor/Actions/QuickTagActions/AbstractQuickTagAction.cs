/*
 * Base for actions that apply a quick tag to the active segment's target. It subscribes to the
 * segment condition and to the quick-tag handler. Each handler change looks up the tag again: a
 * standard action uses the tag whose CommandId equals the enum name, and a custom action uses the
 * idx-th custom toolbar tag. Both changes then recompute Enabled. Execute applies the tag it
 * found, or else inserts TextEquivalent as plain text.
 */
using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.TranslationStudio.Api.Editor.Conditions;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Actions.QuickTagActions
{
	internal abstract class AbstractQuickTagAction : AbstractAction
	{
		private readonly IActiveSegmentCondition _condition;
		private readonly IActiveQuickTagsHandler _handler;
		private readonly QuickTagDefaultId _id;
		private readonly bool _isCustom;
		private readonly int _idx;

		private IQuickTag _quickTag;

		protected AbstractQuickTagAction(IActiveSegmentCondition condition, IActiveQuickTagsHandler handler, QuickTagDefaultId id, int idx = 0)
		{
			Style = Garletor.Platform.Interfaces.CommandBars.ActionStyle.Default;
			_condition = condition;
			_handler = handler;
			_id = id;
			_idx = idx;
			// Count marks a custom action; for example, Custom1Action passes Count with idx 1.
			_isCustom = id == QuickTagDefaultId.Count;
		}

		protected override void OnInit()
		{
			base.OnInit();
			_condition.ValueChanged += ConditionValueChanged;
			_handler.QuickTagsChanged += HandlerQuickTagsChanged;
		}

		private void HandlerQuickTagsChanged(object sender, EventArgs args)
		{
			if (_isCustom)
			{
				// This is null when there are fewer than idx+1 custom tags, and Reset then
				// restores the subclass's default caption and icon.
				_quickTag = _handler.GetCustomQuickTag(_idx);

				if (_quickTag == null)
				{
					Reset();
					UpdateAction();
					return;
				}

				Text = _quickTag.Description.Content;
				ToolTipText = _quickTag.Description.Content;
				Icon = _handler.GetIconForQuickTag(_quickTag);
			}
			else
			{
				// The standard path leaves Text and Icon unchanged.
				_quickTag = _handler.GetStandardQuickTag(_id.ToString());
			}

			UpdateAction();
		}

		private void ConditionValueChanged(Garletor.Desktop.Platform.Extensions.ICondition condition)
		{
			UpdateAction();
		}

		protected virtual void Reset()
		{
		}

		protected void UpdateAction()
		{
			Enabled = _condition.Value && (_quickTag != null || TextEquivalent != null);
		}

		public override void Execute()
		{
			if (_quickTag != null)
			{
				_condition.ActiveView.ApplyQuickTagToTargetControl(_quickTag);
			}
			else if (TextEquivalent != null)
			{
				using (var fragment = _condition.ActiveView.TargetEditControl.Document.CreateDocumentFragment())
				{
					IChangeableTextNode textNode = fragment.NodeFactory.CreateText(TextEquivalent);
					fragment.Add(textNode);
					_condition.ActiveView.TargetEditControl.ReplaceSelection(fragment);
				}
			}
		}

		protected string TextEquivalent { get; set; }
	}
}
