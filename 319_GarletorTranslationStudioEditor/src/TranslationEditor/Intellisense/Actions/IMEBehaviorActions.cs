/*
 * Defines two editor toolbar buttons that switch how intellisense behaves during IME input. Each
 * one writes a different numeric behavior value into the editor preferences and then delegates to
 * the shared base action. The two nested classes differ only in id, resources, icon and the value
 * they store: 0 for the confirmed input button and 1 for the direct input button. Both pass the
 * same preferences, editor service and document editor to the base class.
 */
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense.Actions
{
	public class IMEBehaviorActions
	{
		[DynamicAction(Id = "IntellisenseConfirmedInputBehavior",
			Name = "IntellisenseBehaviorAction_ConfirmedInput_Name",
			TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Editor,
			TargetCommandBarSiteId = "translatabledocumenteditor",
			Category = "Category_Editor",
			Size = ActionSize.Small)]
		internal class IntellisenseDefaultBehaviorAction : AbstractIntellisenseBehaviorAction
		{
			private readonly IEditorPreferences _editorPreferences;

			public IntellisenseDefaultBehaviorAction(IEditorPreferences editorPreferences, IEditorService editorService,
				ITranslatableDocumentEditor translatableDocumentEditor)
				: base(editorPreferences, editorService, translatableDocumentEditor, "IntellisenseConfirmedInputBehavior", StringResources.IntellisenseBehaviorAction_ConfirmedInput)
			{
				Style = ActionStyle.Button;
				ToolTipText = StringResources.IntellisenseBehaviorAction_ConfirmedInput_ToolTip;
				Icon = ImageResources.IntellisenseDefault;
				Size = ActionSize.Small;
				// The preferences are also kept in a field of their own because Execute needs them
				// to write the behavior value.
				_editorPreferences = editorPreferences;
			}

			public override void Execute()
			{
				// The value is stored before base.Execute runs, so any handling in the base action
				// happens after the preference has already changed.
				_editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior = 0;
				base.Execute();
			}
		}

		[DynamicAction(Id = "IntellisenseDirectInputlBehavior",
			Name = "IntellisenseBehaviorAction_DirectInput_Name",
			TargetCommandBarSiteType = PluginTargetCommandBarSiteType.Editor,
			TargetCommandBarSiteId = "translatabledocumenteditor",
			Category = "Category_Editor",
			Size = ActionSize.Small)]
		internal class IntellisenseNaturalBehaviorAction : AbstractIntellisenseBehaviorAction
		{
			private readonly IEditorPreferences _editorPreferences;

			public IntellisenseNaturalBehaviorAction(IEditorPreferences editorPreferences, IEditorService editorService,
				ITranslatableDocumentEditor translatableDocumentEditor)
				: base(editorPreferences, editorService, translatableDocumentEditor, "IntellisenseDirectInputlBehavior", StringResources.IntellisenseBehaviorAction_DirectInput)
			{
				Style = ActionStyle.Button;
				ToolTipText = StringResources.IntellisenseBehaviorAction_DirectInput_ToolTip;
				Icon = ImageResources.IntellisenseNatural;
				Size = ActionSize.Small;
				_editorPreferences = editorPreferences;
			}

			public override void Execute()
			{
				// Stores 1, the value paired here with the direct input resources, then runs the
				// base action in the same order as the confirmed input button.
				_editorPreferences.ImeIntellisenseBehaviorConfiguration.IntellisenseBehavior = 1;
				base.Execute();
			}
		}
	}
}
