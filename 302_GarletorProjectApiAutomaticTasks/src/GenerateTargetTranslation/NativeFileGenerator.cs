using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.ProjectApi.AutomaticTasks.GenerateTargetTranslation
{
    /// <summary>
    /// Base of the tasks that write the native files of the translatable files they run on: the file is converted to
    /// its native form through the project's file type manager, each native file into a folder of the task's working
    /// folder for the task file, from where the task hands the files on. Files are processed side by side, so the file
    /// being processed and its generated files are kept for each thread.
    /// </summary>
    internal abstract class NativeFileGenerator : AbstractFileLevelAutomaticTaskImplementation
    {
        private readonly ThreadLocal<IExecutingTaskFile> _executingTaskFile = new ThreadLocal<IExecutingTaskFile>();
        private readonly ThreadLocal<List<GeneratedFileInfo>> _generatedFiles = new ThreadLocal<List<GeneratedFileInfo>>(() => new List<GeneratedFileInfo>());

        /// <param name="uploadFiles">True when the task uploads what it generated (<see cref="AbstractFileLevelAutomaticTaskImplementation.UploadFile"/>).</param>
        protected NativeFileGenerator(bool uploadFiles)
            : base(uploadFiles)
        {
        }

        /// <summary>
        /// The file being processed on this thread.
        /// </summary>
        protected IExecutingTaskFile ExecutingTaskFile => _executingTaskFile.Value;

        /// <summary>
        /// Takes the file as the one being processed; what was generated for the file before is forgotten.
        /// </summary>
        protected override void ProcessFile(IExecutingTaskFile executingTaskFile)
        {
            _executingTaskFile.Value = executingTaskFile;
            _generatedFiles.Value.Clear();
        }

        protected void CheckCancel()
        {
            if (CancelRequested)
            {
                throw new CancelException();
            }
        }

        /// <summary>
        /// Writes the native files of the file being processed, with the project's file type settings; the file type
        /// components' messages go to the task file.
        /// </summary>
        protected void GenerateFiles()
        {
            var executingTaskFile = ExecutingTaskFile;
            var project = ExecutingAutomaticTask.Project;
            var manager = project.FileTypeConfiguration.FilterManager;
            manager.SettingsBundle = project.Settings;
            var outputFolder = Path.Combine(ExecutingAutomaticTask.WorkingFolder, executingTaskFile.Id.ToString(), "Generated");
            if (Directory.Exists(outputFolder))
            {
                Directory.Delete(outputFolder, true);
            }
            var converter = manager.GetConverterToNative(executingTaskFile.LocalFilePath, outputFolder,
                (sender, e) => executingTaskFile.ReportMessage(e.Origin, e.Message, ToMessageLevel(e.Level), e.FromLocation, e.UptoLocation));
            // The project's source language and the file's own (the target language of a target file) where the file
            // names none, as a generated native file (its latest version after target generation) does: the writers
            // take the target language from it.
            FileTypeSupportUtil.ResolveLanguages(converter, project.SourceLanguage, executingTaskFile.TranslatableFile.Language);
            var originals = new OriginalFiles();
            converter.AddBilingualProcessor(originals);
            converter.Progress += (sender, e) => CheckCancel();
            converter.Parse();

            foreach (var generatedFilePath in Directory.Exists(outputFolder) ? Directory.GetFiles(outputFolder) : new string[0])
            {
                var fileName = Path.GetFileName(generatedFilePath);
                _generatedFiles.Value.Add(new GeneratedFileInfo
                {
                    GeneratedFilePath = generatedFilePath,
                    FileName = fileName,
                    OriginalFilePath = originals.Paths.FirstOrDefault(path => string.Equals(Path.GetFileName(path), fileName, StringComparison.OrdinalIgnoreCase))
                        ?? originals.Paths.FirstOrDefault() ?? generatedFilePath
                });
            }
        }

        /// <summary>
        /// Hands each file generated for the file being processed, with its translatable file, to the action; the
        /// revisions of the translatable file are to be updated. Each file generated from a merged file is the child
        /// file's of its name (the merged file's where none has it).
        /// </summary>
        protected void ProcessGeneratedFiles(Action<ITranslatableFile, GeneratedFileInfo, bool> action)
        {
            var translatableFile = ExecutingTaskFile.TranslatableFile;
            var childFiles = (translatableFile as IMergedTranslatableFile)?.ChildFiles ?? new ITranslatableFile[0];
            foreach (var generatedFile in _generatedFiles.Value.ToList())
            {
                action(childFiles.FirstOrDefault(child => string.Equals(child.Filename, generatedFile.FileName, StringComparison.OrdinalIgnoreCase)) ?? translatableFile,
                    generatedFile, true);
            }
        }

        private static MessageLevel ToMessageLevel(ErrorLevel level)
        {
            switch (level)
            {
                case ErrorLevel.Error:
                    return MessageLevel.Error;
                case ErrorLevel.Warning:
                    return MessageLevel.Warning;
                default:
                    return MessageLevel.Information;
            }
        }

        /// <summary>
        /// Notes the path each file of the bilingual content was converted from.
        /// </summary>
        private sealed class OriginalFiles : AbstractBilingualContentProcessor
        {
            public List<string> Paths { get; } = new List<string>();

            public override void SetFileProperties(IFileProperties fileInfo)
            {
                var conversion = fileInfo.FileConversionProperties;
                Paths.Add(conversion.OriginalFilePath ?? conversion.InputFilePath);
                base.SetFileProperties(fileInfo);
            }
        }
    }
}
