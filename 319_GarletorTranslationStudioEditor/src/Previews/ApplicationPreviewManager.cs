/*
 * Supplies the application's preview manager, which keeps all `PreviewManager` behaviour and only
 * fixes the preview set kind to `PreviewSetKind.Filtered` when calling the base constructor.
 */
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Preview.UI.Services;

namespace Garletor.TranslationStudio.Editor.Previews
{
    internal class ApplicationPreviewManager : PreviewManager, IApplicationPreviewManager
    {
        /// <summary>
        /// Every injected service is passed unchanged to the base, while the filtered set kind is
        /// fixed here instead of being injected.
        /// </summary>
        public ApplicationPreviewManager(IJobService jobService, IEditorPreferences editorPreferences, IMessagesService messagesService, IApplicationDispatcher applicationDispatcher, IEventAggregator eventAggregator, IStudioWindow studioWindow, IPreviewRegistry previewRegistry) : base(jobService, editorPreferences, PreviewSetKind.Filtered, messagesService, applicationDispatcher, eventAggregator, studioWindow, previewRegistry)
        {
        }
    }
}
