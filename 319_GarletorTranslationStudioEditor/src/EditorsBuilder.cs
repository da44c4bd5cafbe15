/*
 * Creates every editor registered in the plugin registry under EditorAttribute, appends the
 * supplied translatable document editor after them, and initialises each one with the editor
 * service before returning the list.
 */
using System.Collections.Generic;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor;

internal class EditorsBuilder : IEditorsBuilder
{
	public IEnumerable<IAbstractEditor> BuildEditors(IEditorService editorService, ITranslatableDocumentEditor translatableDocumentEditor, IUserSettingsService userSettingsService)
	{
		List<IAbstractEditor> list = new List<IAbstractEditor>();
		ObjectRegistry<EditorAttribute, IAbstractEditor> objectRegistry = new ObjectRegistry<EditorAttribute, IAbstractEditor>(StudioPluginManager.PluginRegistry);
		list.AddRange(objectRegistry.CreateObjects());
		list.Add(translatableDocumentEditor);
		foreach (IAbstractEditor item in list)
		{
			// Each editor gets its own settings group, looked up by its Id.
			item.Init(editorService, userSettingsService.UserSettings.GetSettingsGroup(item.Id));
		}
		return list;
	}
}
