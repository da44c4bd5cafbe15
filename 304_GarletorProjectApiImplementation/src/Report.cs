using System;
using System.IO;
using System.Linq;
using Garletor.Core.Globalization;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// A report a task made, kept as an XML file in the project's reports folder. It can be
    /// saved as that XML, or rendered in the formats of the projects provider's report renderer.
    /// </summary>
    public class Report : IReport
    {
        internal const string XmlFormatName = "XML";

        private readonly Project _project;
        private readonly ScheduledTask _task;
        private readonly Xml.TaskReport _xml;

        internal Report(Project project, ScheduledTask task, Xml.TaskReport xml)
        {
            _project = project;
            _task = task;
            _xml = xml;
        }

        public Guid Guid
        {
            get { return _xml.Guid; }
        }

        public string Name
        {
            get { return _xml.Name; }
        }

        public string Description
        {
            get { return _xml.Description; }
        }

        public ILanguageDirection LanguageDirection
        {
            get { return _project.LanguageDirections.FirstOrDefault(ld => ld.Guid == _xml.LanguageDirectionGuid); }
        }

        public Language Language
        {
            get
            {
                ILanguageDirection languageDirection = LanguageDirection;
                return languageDirection == null ? null : languageDirection.TargetLanguage;
            }
        }

        public ITaskTemplate TaskTemplate
        {
            get { return _project.WorkflowImpl.GetTaskTemplateById(_xml.TaskTemplateId); }
        }

        public IScheduledTask Task
        {
            get { return _task; }
        }

        /// <summary>
        /// The report's XML file on this machine.
        /// </summary>
        public string LocalFilePath
        {
            get { return _project.MakeAbsolutePath(_xml.PhysicalPath); }
        }

        /// <summary>
        /// XML, and the formats of the projects provider's report renderer.
        /// </summary>
        public ReportFormat[] AvailableFormats
        {
            get
            {
                ReportFormat xml = new ReportFormat { Name = XmlFormatName, DisplayName = "XML", FileFilter = "XML Files (*.xml)|*.xml", DefaultFileExtension = ".xml" };
                return new[] { xml }.Concat(_project.ProjectsProviderImpl.ReportFormats.Where(f => f.Name != XmlFormatName)).ToArray();
            }
        }

        /// <summary>
        /// The report in the format: its XML as kept, or rendered by the projects provider's
        /// report renderer.
        /// </summary>
        public byte[] RenderReport(ReportFormat format)
        {
            Util.CheckArgumentNotNull("format", format);
            byte[] xml = File.ReadAllBytes(LocalFilePath);
            if (format.Name == XmlFormatName)
            {
                return xml;
            }
            Func<IReport, string, ReportFormat, byte[]> renderer = _project.ProjectsProviderImpl.ReportRenderer;
            if (renderer == null || !_project.ProjectsProviderImpl.ReportFormats.Any(f => f.Name == format.Name))
            {
                throw new ProjectApiException("The report can't be rendered as " + format.Name + ".");
            }
            return renderer(this, System.Text.Encoding.UTF8.GetString(xml), format);
        }

        public void SaveAs(string filePath, ReportFormat format)
        {
            byte[] data = RenderReport(format);
            string folder = Path.GetDirectoryName(filePath);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllBytes(filePath, data);
        }

        /// <summary>
        /// Removes the report from its task and deletes its file.
        /// </summary>
        public void Delete()
        {
            string path = LocalFilePath;
            _task.XmlTask.Reports.Remove(_xml);
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
    }
}
