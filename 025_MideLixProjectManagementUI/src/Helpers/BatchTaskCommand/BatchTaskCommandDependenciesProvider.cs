/*
 * Holds the collaborators one batch task command needs, all fixed at construction: the editor
 * service, the task template (null for a custom sequence), the studio window, the shared command
 * helper, the wizard data provider and the wizard factory. It does no work of its own.
 */
using System;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.ProjectApi;
using IBatchProcessingWizardFactory = Garletor.TranslationStudio.Common.Interfaces.IBatchProcessingWizardFactory;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
    public class BatchTaskCommandDependenciesProvider : IBatchTaskCommandDependenciesProvider, IDisposable
    {
        #region | Public Properties |

        public IEditorService EditorService { get; }

        public ITaskTemplate TaskTemplate { get; }

        public IStudioWindow StudioWindow { get; }

        public IBatchTaskCommandHelper BatchTaskCommandHelper { get; }

        /// <summary>
        /// In BatchTasksCommandsProvider this is built from the same template as TaskTemplate.
        /// </summary>
        public IBatchProcessingWizardDataProvider CommandDataProvider { get; }

        public IBatchProcessingWizardFactory BatchProcessingWizardFactory { get; }

        #endregion

        #region | Constructor |

        public BatchTaskCommandDependenciesProvider(IEditorService editorService, ITaskTemplate taskTemplate, 
            IStudioWindow studioWindow, IBatchTaskCommandHelper batchTaskCommandHelper,
            IBatchProcessingWizardDataProvider batchProcessingWizardDataProvider, 
            IBatchProcessingWizardFactory batchProcessingWizardFactory)
        {
            EditorService = editorService;
            TaskTemplate = taskTemplate;
            StudioWindow = studioWindow;
            BatchTaskCommandHelper = batchTaskCommandHelper;
            BatchProcessingWizardFactory = batchProcessingWizardFactory;
            CommandDataProvider = batchProcessingWizardDataProvider;
        }

        #endregion

        #region | IDisposable |

        /// <summary>
        /// Follows the standard dispose pattern, but nothing is released here. Dispose(bool) is an
        /// empty hook a subclass can override, and none of the held services is disposed by this
        /// class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
