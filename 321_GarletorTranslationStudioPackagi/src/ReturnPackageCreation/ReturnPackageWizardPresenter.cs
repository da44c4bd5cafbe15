/*
 * Builds wizard data through the data builder and a wizard through the factory builder, then shows
 * that wizard either modeless or modal. CreateReturnPackage picks the task files itself and shows
 * the wizard modally over the studio window. The other entry points either let the data builder
 * take the files of the project's uncompleted tasks or pass the given files through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ReturnPackageCreation
{
    /// <summary>
    /// Shows the return package wizard for a project, or for some of its task files.
    /// </summary>
    public class ReturnPackageWizardPresenter : IReturnPackageWizardPresenter
    {
        private readonly ICreateReturnPackageWizardDataBuilder _wizardDataBuilder;
        private readonly ICreateReturnPackageWizardFactoryBuilder _wizardFactoryBuilder;
        private readonly IStudioWindow _studioWindow;

        public ReturnPackageWizardPresenter(ICreateReturnPackageWizardDataBuilder wizardDataBuilder,
            ICreateReturnPackageWizardFactoryBuilder wizardFactoryBuilder, IStudioWindow studioWindow)
        {
            _wizardDataBuilder = wizardDataBuilder;
            _wizardFactoryBuilder = wizardFactoryBuilder;
            _studioWindow = studioWindow;
        }

        /// <summary>
        /// Shows the wizard over the files of the task named (of every task not completed when none is), and of those
        /// the project files named (all of them when none are).
        /// </summary>
        public void CreateReturnPackage(IProject project, Guid taskId, IList<Guid> projectFileIds, PackagingWizardDetail packagingWizardDetail)
        {
            // An empty taskId keeps every manual task not completed, while any other id keeps only
            // that task, whatever its status. An ids list that is null or empty keeps every file.
            // Example: two open tasks, both holding file A, and ids {A} give two task files.
            var taskFiles = project.ManualTasks
                .Where(task => taskId == Guid.Empty ? task.Status != TaskStatus.Completed : task.Id.Equals(new TaskId(taskId)))
                .SelectMany(task => task.Files)
                .Where(taskFile => projectFileIds == null || projectFileIds.Count == 0 || projectFileIds.Contains(taskFile.ProjectFileId))
                .Cast<ITaskFile>()
                .ToArray();
            // The dialog result is not returned to the caller.
            ShowModalCreateReturnPackageWizard(_studioWindow.NativeWindow, project, taskFiles, packagingWizardDetail);
        }

        public IWizard<ICreateReturnPackageWizardData> ShowCreateReturnPackageWizard(IWin32Window owner, IProject project)
        {
            // Modeless: the wizard is returned so the caller can follow it.
            return Show(owner, _wizardDataBuilder.Build(project));
        }

        public IWizard<ICreateReturnPackageWizardData> ShowCreateReturnPackageWizard(IWin32Window owner, IProject project, ITaskFile[] taskFiles)
        {
            return Show(owner, _wizardDataBuilder.Build(project, taskFiles));
        }

        public WizardDialogResult ShowModalCreateReturnPackageWizard(IWin32Window owner, IProject project, PackagingWizardDetail wizardDetails = null)
        {
            // Modal: control comes back only when the wizard closes.
            return CreateWizard(_wizardDataBuilder.Build(project), wizardDetails).ShowDialog(owner);
        }

        public WizardDialogResult ShowModalCreateReturnPackageWizard(IWin32Window owner, IProject project, ITaskFile[] taskFiles, PackagingWizardDetail wizardDetails = null)
        {
            return CreateWizard(_wizardDataBuilder.Build(project, taskFiles), wizardDetails).ShowDialog(owner);
        }

        private IWizard<ICreateReturnPackageWizardData> Show(IWin32Window owner, ICreateReturnPackageWizardData data)
        {
            // Wizards shown modeless get no wizard details.
            var wizard = CreateWizard(data, null);
            wizard.Show(owner);
            return wizard;
        }

        private IWizard<ICreateReturnPackageWizardData> CreateWizard(ICreateReturnPackageWizardData data, PackagingWizardDetail wizardDetails)
        {
            // A new factory is built for each wizard.
            return _wizardFactoryBuilder.Build().CreateWizard(data, wizardDetails);
        }
    }
}
