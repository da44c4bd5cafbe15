/*
 * Wraps the dialogs that package creation opens: picking project files, moving files between
 * packages, showing an operation's result, and sending a package by email. The move dialog returns
 * a named tuple giving whether it was confirmed, the updated files, and the previous and new
 * package.
 */
using System;
using System.Collections.Generic;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreationWizard
{
    public interface IPackageCreationDialogWrapper
    {
        bool CanSendByEmail { get; }
        List<IProjectFile> ShowProjectFileSelectionDialog(IProject project);
        (bool DialogResultOk, IProjectPackageFileData[] UpdatedFiles, IProjectPackageData PreviousPackage, IProjectPackageData NewPackage) ShowMoveToPackageDialog(ICreateProjectPackageWizardData wizardData, IProjectPackageFileData[] packageFileDatas, IProjectPackageData currentPackage);
        /// <summary>
        /// Takes both the operation and an exception, and these are the only two inputs the result
        /// dialog gets.
        /// </summary>
        void ShowPackageOperationResultDialog(IPackageOperation packageOperation, Exception exception);
        void ShowSendByEmailDialog(string targetFolder, IProjectPackageData package);
    }
}
