using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Email.Common;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Email.Writer
{
    /// <summary>
    /// Writes the translated e-mail: the original message is loaded again from the dependency file
    /// the parser registered, the subject paragraph unit's target text becomes its subject and the
    /// translated body comes back as sub-content. The message is saved in the format of its input.
    /// </summary>
    internal class EmailWriter : AbstractBilingualFileTypeComponent, IBilingualWriter, ISubContentAware
    {
        private IFileProperties _fileProperties;

        protected EmailMessage EmailMessage { get; private set; }

        protected INativeOutputFileProperties OutputFileProperties { get; private set; }

        protected ParagraphUnitTextCollector ParagraphUnitTextCollector { get; } = new ParagraphUnitTextCollector();

        public EmailWriter()
        {
            // Loads the Aspose license before any message is opened.
            AsposeLicenser.LoadLicense();
        }

        public void GetProposedOutputFileInfo(IPersistentFileConversionProperties fileProperties, IOutputFileInfo proposedFileInfo)
        {
        }

        public void SetOutputProperties(INativeOutputFileProperties properties)
        {
            OutputFileProperties = properties;
        }

        public void Initialize(IDocumentProperties documentInfo)
        {
        }

        public void SetFileProperties(IFileProperties fileInfo)
        {
            _fileProperties = fileInfo;
            EmailMessage = new EmailMessage(GetOriginalFilePath(fileInfo.FileConversionProperties));
        }

        /// <summary>
        /// Only the subject paragraph unit reaches this writer; the body's units belong to the
        /// embedded content processor and come back through AddSubContent.
        /// </summary>
        public virtual void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
        {
            var contextInfo = paragraphUnit.Properties.Contexts.Contexts.FirstOrDefault();
            if (contextInfo != null && contextInfo.ContextType == EmailContextInfo.SubjectName)
            {
                EmailMessage.Subject = ParagraphUnitTextCollector.Collect(paragraphUnit.Target);
            }
        }

        /// <summary>
        /// The translated body, in the encoding the parser wrote it in.
        /// </summary>
        public void AddSubContent(Stream subContentStream)
        {
            using (var reader = new StreamReader(subContentStream, _fileProperties.FileConversionProperties.OriginalEncoding.Encoding))
            {
                EmailMessage.Body = reader.ReadToEnd();
            }
        }

        public virtual void FileComplete()
        {
            try
            {
                EmailMessage.SaveToFile(OutputFileProperties.OutputFilePath);
            }
            finally
            {
                DisposeEmailMessage();
            }
        }

        public void Complete()
        {
        }

        public void Dispose()
        {
            DisposeEmailMessage();
        }

        protected ContentRestriction GetContentRestriction()
        {
            return OutputFileProperties.ContentRestriction;
        }

        protected void DisposeEmailMessage()
        {
            EmailMessage?.Dispose();
            EmailMessage = null;
        }

        private static string GetOriginalFilePath(IPersistentFileConversionProperties fileProperties)
        {
            foreach (var dependencyFile in fileProperties.DependencyFiles)
            {
                if (dependencyFile.Id != Constants.DependencyFileId)
                {
                    continue;
                }

                if (dependencyFile.FileExists)
                {
                    return dependencyFile.CurrentFilePath;
                }

                if (File.Exists(dependencyFile.OriginalFilePath))
                {
                    return dependencyFile.OriginalFilePath;
                }
            }

            throw new FileTypeSupportException("Original e-mail file not found");
        }
    }
}
