/*
 * Boolean condition that is true while the alignment editor service holds at least one alignment
 * session. It resolves the service when the service context is set, subscribes to its
 * session-change event, and recomputes the value on each change.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Extensions;

namespace Garletor.TranslationStudio.AlignmentEditor.Conditions
{
	internal class CurrentAlignmentCondition : AbstractServiceContextAwareCondition
	{
		private IAlignmentEditorService _alignmentEditorService;

		protected override void OnServiceContextChanged()
		{
			_alignmentEditorService = ServiceContext.GetService<IAlignmentEditorService>();
			_alignmentEditorService.AlignmnetSessionsChanged += AlignmentEditorServiceOnAlignmnetSessionsChanged;
			base.OnServiceContextChanged();
		}

		private void AlignmentEditorServiceOnAlignmnetSessionsChanged(object sender, EventArgs eventArgs)
		{
			UpdateValue();
		}

		protected override bool GetValue()
		{
			return _alignmentEditorService.AlignmentSessions.Any();
		}
	}
}
