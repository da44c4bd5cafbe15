/*
 * Gathers the services a batch task menu needs and turns them into a BatchTasksCommandsProvider on
 * demand. The constructor only stores its ten dependencies. BuildProvider passes them on together
 * with a newly made wizard factory, and that factory is where the provider's commands get their
 * wizards.
 */
using System.Diagnostics.CodeAnalysis;
using MideLix.ProjectManagement.UI.Interfaces.Helpers.BatchCommand;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.Wizard.Framework;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.BatchProcessing;
using Garletor.TranslationStudio.Common.Interfaces;

namespace MideLix.ProjectManagement.UI.Helpers.BatchTaskCommand
{
    [ExcludeFromCodeCoverage]
    public class BatchTaskCommandsProviderBuilder : IBatchTaskCommandsProviderBuilder
    {
        #region | Private Properties |

        /// <summary>
        /// These fields are held only to be passed on in BuildProvider; none of them is used here.
        /// </summary>
        private readonly IStudioWindow _studioWindow;
        private readonly IMessageService _messageService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IEditorService _editorService;
        private readonly ICommandsGroupHeaderFactory _commandsGroupHeaderFactory;
        private readonly IBatchProcessingWizardDataBuilder _batchProcessingWizardDataBuilder;
        private readonly IWizardBuilderFactory _wizardBuilderFactory;
        private readonly IProjectManagementService _projectManagementService;
        private readonly IOpenFileExecuterFactory _openFileExecuterFactory;
        private readonly IApplicationDispatcher _dispatcher;
        #endregion

        #region | Public Constructor |

        public BatchTaskCommandsProviderBuilder(IStudioWindow studioWindow,
            IMessageService messageService,
            IEventAggregator eventAggregator,
            IEditorService editorService,
            ICommandsGroupHeaderFactory commandsGroupHeaderFactory,
            IBatchProcessingWizardDataBuilder batchProcessingWizardDataBuilder,
            IWizardBuilderFactory wizardBuilderFactory,
            IProjectManagementService projectManagementService,
            IOpenFileExecuterFactory openFileExecuterFactory,
            IApplicationDispatcher dispatcher)
        {
            _studioWindow = studioWindow;
            _messageService = messageService;
            _eventAggregator = eventAggregator;
            _editorService = editorService;
            _commandsGroupHeaderFactory = commandsGroupHeaderFactory;
            _batchProcessingWizardDataBuilder = batchProcessingWizardDataBuilder;
            _wizardBuilderFactory = wizardBuilderFactory;
            _projectManagementService = projectManagementService;
            _openFileExecuterFactory = openFileExecuterFactory;
            _dispatcher = dispatcher;
        }
        #endregion

        #region | Public Methods |

        /// <summary>
        /// Nothing is cached. Each call returns a separate provider, so two calls give providers
        /// that share these services but not their command lists, counters or wizard factory.
        /// </summary>
        public IBatchTasksCommandsProvider BuildProvider()
        {
            // CreateBuilder runs once per provider. That single factory is handed to every command
            // the provider creates, so all batch task commands of one provider open their wizards
            // through the same builder.
            var batchProcessingWizardFactory = new BatchProcessingWizardFactory(_wizardBuilderFactory.CreateBuilder());

            // The wizard factory made above is the only argument not taken from a field.
            return new BatchTasksCommandsProvider(_eventAggregator, 
                _editorService, _messageService,
                _batchProcessingWizardDataBuilder, 
                batchProcessingWizardFactory,
                _studioWindow, _commandsGroupHeaderFactory, 
                _projectManagementService, 
                _openFileExecuterFactory, 
                _dispatcher);
        }

        #endregion
    }
}
