using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.ProjectApi.AutomaticTasks.Tasks.Verification;
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.TaskImplementation;
using Garletor.Verification.Api;

namespace Garletor.ProjectApi.AutomaticTasks.Verification
{
    /// <summary>
    /// Verifies the bilingual files of a project: each file goes through the verifiers of its native file type (the
    /// definition recorded in the bilingual file) and the global verifiers whose settings group of the file's settings
    /// has them enabled (the QA checker, the tag and term verifiers, ...), each initialised with those settings (and given the
    /// project, where it works on the project's own resources, as the term verifier on its termbases). What they report
    /// becomes the messages of the task's files (through the task runner) and, grouped by language, the verification
    /// report: its files, each message with its level, verifier, segment and text, and the counts of errors, warnings
    /// and notes. The files themselves are left as they are.
    /// </summary>
    public class VerificationTask : AbstractContentProcessorTaskImplementation
    {
        private const string EnabledSetting = "Enabled";

        private readonly DateTime _runAt = DateTime.Now;
        private readonly SegmentContentExtractor _segmentContentExtractor = new SegmentContentExtractor();
        private readonly FileTypeDefinitionExtractor _fileTypeDefinitionExtractor = new FileTypeDefinitionExtractor();
        private readonly List<VerifiedFile> _verifiedFiles = new List<VerifiedFile>();
        private readonly SortedSet<string> _activeVerifiers = new SortedSet<string>(StringComparer.CurrentCulture);

        public override void ConfigureConverter(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            base.ConfigureConverter(executingTaskFile, multiFileConverter);
            var translatableFile = executingTaskFile.TranslatableFile;
            var settingsBundle = translatableFile?.Settings ?? CurrentProject.Settings;
            var verifiedFile = new VerifiedFile(executingTaskFile);
            _verifiedFiles.Add(verifiedFile);

            var fileTypeDefinition = GetFileTypeDefinition(executingTaskFile);
            if (fileTypeDefinition == null)
            {
                verifiedFile.Errors.Add(StringResources.VerificationReport_Error_FilterDefinitionMissing);
            }
            else
            {
                var verifierCollection = fileTypeDefinition.BuildVerifierCollection();
                foreach (var verifier in verifierCollection?.BilingualVerifiers ?? Enumerable.Empty<IBilingualVerifier>())
                {
                    AddVerifier(multiFileConverter, verifier, settingsBundle, fileTypeDefinition.FileTypeInformation?.FileTypeDefinitionId.Id, verifier.GetType().Name);
                }
            }
            foreach (var verifier in GetEnabledGlobalVerifiers(settingsBundle))
            {
                AddVerifier(multiFileConverter, verifier, settingsBundle, null, verifier.Name);
            }
            multiFileConverter.Message += (sender, e) => verifiedFile.Messages.Add(e);
        }

        public override FileContentProcessingResult FileComplete(IExecutingTaskFile executingTaskFile, IMultiFileConverter multiFileConverter)
        {
            // Verifying reads the content and changes nothing, so the file keeps its version.
            return new FileContentProcessingResult(false);
        }

        public override void TaskComplete()
        {
            base.TaskComplete();
            CheckCancel();
            foreach (var languageFiles in _verifiedFiles.GroupBy(file => file.LanguageDirection))
            {
                CheckCancel();
                Task.CreateReport(TaskTemplate, StringResources.VerificationReport_Title, StringResources.VerificationTask_Description,
                    CreateReportData(languageFiles.Key, languageFiles.ToList()), languageFiles.Key);
            }
        }

        /// <summary>
        /// The definition of the file's native file type: the one recorded in its bilingual document, or, for a file
        /// not converted yet (no bilingual document to read it from), the one the project's file types take it with.
        /// </summary>
        private IFileTypeDefinition GetFileTypeDefinition(IExecutingTaskFile executingTaskFile)
        {
            if (executingTaskFile.TranslatableFile == null)
            {
                return null;
            }
            try
            {
                return _fileTypeDefinitionExtractor.GetFileTypeDefinitionForVerifier(executingTaskFile.TranslatableFile);
            }
            catch (XmlException)
            {
                return FilterManager?.GetBestMatchingFileTypeDefinition(executingTaskFile.LocalFilePath, null)?.First;
            }
        }

        /// <summary>
        /// The global verifiers the plug-ins declare whose settings group in the bundle has them enabled (the default).
        /// </summary>
        private IEnumerable<IGlobalVerifier> GetEnabledGlobalVerifiers(ISettingsBundle settingsBundle)
        {
            var extensionPoint = PluginManager.DefaultPluginRegistry?.GetExtensionPoint<GlobalVerifierAttribute>();
            if (extensionPoint == null)
            {
                yield break;
            }
            foreach (IExtension extension in extensionPoint.Extensions)
            {
                if (extension.CreateInstance() is IGlobalVerifier verifier
                    && settingsBundle.GetSettingsGroup(verifier.SettingsId).GetSetting<bool>(EnabledSetting, true).Value)
                {
                    yield return verifier;
                }
            }
        }

        private void AddVerifier(IMultiFileConverter multiFileConverter, IBilingualVerifier verifier, ISettingsBundle settingsBundle, string configurationId, string name)
        {
            (verifier as ISettingsAware)?.InitializeSettings(settingsBundle, configurationId);
            if (verifier is IProjectAware projectAware)
            {
                projectAware.Project = CurrentProject;
            }
            multiFileConverter.AddBilingualProcessor(verifier);
            _activeVerifiers.Add(name);
        }

        private string CreateReportData(ILanguageDirection languageDirection, List<VerifiedFile> files)
        {
            var messages = files.SelectMany(file => file.Messages).ToList();
            var task = new XElement(TaskReportXmlConstants.Task,
                new XAttribute(TaskReportXmlConstants.Name, "verification"),
                new XElement(TaskReportXmlConstants.TaskInfo,
                    new XAttribute(TaskReportXmlConstants.TaskId, Task.Id),
                    new XAttribute(TaskReportXmlConstants.RunAt, _runAt.ToString(DateTimeUtil.WindowsRegionCulture)),
                    new XAttribute(TaskReportXmlConstants.RunTime, AutomaticTaskHelper.FormatTaskRunTime(TaskRunTime)),
                    new XElement(TaskReportXmlConstants.Project,
                        new XAttribute(TaskReportXmlConstants.Name, CurrentProject.Name),
                        new XAttribute(TaskReportXmlConstants.Number, CurrentProject.Guid),
                        CurrentProject.DueDate != DateTime.MaxValue ? new XAttribute(TaskReportXmlConstants.DueDate, CurrentProject.DueDate.ToString()) : null),
                    languageDirection == null ? null : new XElement(TaskReportXmlConstants.Language,
                        new XAttribute(TaskReportXmlConstants.Lcid, languageDirection.TargetLanguage.CultureInfo.LCID),
                        new XAttribute(TaskReportXmlConstants.Name, languageDirection.TargetLanguage.DisplayName))),
                new XElement("verifiers", _activeVerifiers.Select(name => new XElement("verifier", new XAttribute("name", name)))),
                files.Select(CreateFileElement),
                new XElement(TaskReportXmlConstants.BatchTotal, CreateCountAttributes(messages)));
            return task.ToString(SaveOptions.DisableFormatting);
        }

        private XElement CreateFileElement(VerifiedFile file)
        {
            return new XElement(TaskReportXmlConstants.File,
                new XAttribute(TaskReportXmlConstants.Name, file.Name),
                new XAttribute(TaskReportXmlConstants.Guid, file.Guid),
                CreateCountAttributes(file.Messages),
                file.Errors.Select(error => new XElement("error", error)),
                file.Messages.Select(CreateMessageElement));
        }

        private XElement CreateMessageElement(MessageEventArgs message)
        {
            var segmentId = message.FromLocation?.SegmentId ?? FindSegmentId(message.FromLocation?.ParagraphLocation);
            return new XElement("message",
                new XAttribute("level", message.Level.ToString()),
                new XAttribute("verifier", message.Origin ?? string.Empty),
                segmentId.HasValue ? new XAttribute("segment", segmentId.Value.Id) : null,
                message.ExtendedData?.MessageType == null ? null : new XAttribute("type", message.ExtendedData.MessageType),
                new XElement("text", message.Message),
                new XElement("source", _segmentContentExtractor.ExtractSourceSegmentContent(message.ExtendedData)),
                new XElement("target", _segmentContentExtractor.ExtractTargetSegmentContent(message.ExtendedData)));
        }

        private static object[] CreateCountAttributes(ICollection<MessageEventArgs> messages)
        {
            return new object[]
            {
                new XAttribute("errors", messages.Count(message => message.Level == ErrorLevel.Error)),
                new XAttribute("warnings", messages.Count(message => message.Level == ErrorLevel.Warning)),
                new XAttribute("notes", messages.Count(message => message.Level != ErrorLevel.Error && message.Level != ErrorLevel.Warning))
            };
        }

        /// <summary>
        /// The segment a message points into, found from the place in the content it gives.
        /// </summary>
        private static SegmentId? FindSegmentId(TextLocation location)
        {
            var item = location?.Location?.ItemAtLocation;
            var container = item?.Parent;
            while (container != null && !(container is ISegment))
            {
                container = (container as IAbstractMarkupData)?.Parent;
            }
            return (container as ISegment)?.Properties?.Id;
        }

        /// <summary>
        /// A file the task verifies, with what the verifiers reported about it.
        /// </summary>
        private sealed class VerifiedFile
        {
            public VerifiedFile(IExecutingTaskFile file)
            {
                Name = file.TranslatableFile?.Filename ?? System.IO.Path.GetFileName(file.LocalFilePath);
                Guid = file.TranslatableFile?.Guid ?? Guid.Empty;
                LanguageDirection = file.TranslatableFile?.LanguageDirection;
            }

            public string Name { get; }

            public Guid Guid { get; }

            public ILanguageDirection LanguageDirection { get; }

            public List<MessageEventArgs> Messages { get; } = new List<MessageEventArgs>();

            public List<string> Errors { get; } = new List<string>();
        }
    }
}
