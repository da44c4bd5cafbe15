using System;
using System.Collections.Generic;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
	/// <summary>
	/// XmlTaskReportRenderingEngine class - implements ITaskReportRenderingEngine
	/// </summary>
	public class XmlTaskReportRenderingEngine : ITaskReportRenderingEngine
    {
		private readonly IXmlReportRendererConfiguration _xmlReportRendererConfiguration;
		private readonly ITaskReportTypeManager _taskReportTypeManager;

		public XmlTaskReportRenderingEngine(IXmlReportRendererConfiguration xmlReportRendererConfiguration, ITaskReportTypeManager taskReportTypeManager)
		{
			_xmlReportRendererConfiguration = xmlReportRendererConfiguration;
			_taskReportTypeManager = taskReportTypeManager;
		}

        public IReadOnlyCollection<ReportFormat> ReportFormats
        {
            get  { return _xmlReportRendererConfiguration.GetAllReportFormats(); }
        }

        /// <summary>
        /// Render the reports
        /// </summary>
        /// <param name="taskReportInstance">Task report instance in XML format</param>
        /// <param name="format">ReportFormat that will be used to render the report</param>
        /// <returns>Byte array containing the report</returns>
        public byte[] RenderReport(ITaskReportInstance taskReportInstance, ReportFormat format)
		{
			// Stays null when the instance has no task template, so renderers must accept a null
			// definition.
			ReportDefinition reportDefinition = null;
			var taskTemplateReport = taskReportInstance.TaskTemplate;
			if (taskTemplateReport != null)
			{
				reportDefinition = _taskReportTypeManager.GetReportTypeDefinition(taskTemplateReport);
			}

			var reportRenderer = _xmlReportRendererConfiguration.GetXmlReportRenderer(format.Name);
			// Called even when TaskTemplate is null; the null case is left to the type manager.
			var resourceAssembly = _taskReportTypeManager.GetReportAssembly(taskReportInstance.TaskTemplate);
			// The renderer is chosen by the format's name, and the full format is passed along
			// too.
			return reportRenderer.RenderReport(taskReportInstance.Xml, reportDefinition, format, resourceAssembly);	
		}

        /// <summary>
        /// Render the reports
        /// </summary>
        /// <param name="taskReportInstance">Task report instance in XML format</param>
        /// <param name="customTemplateData">The custom data that will be used to to create the template</param>
        /// <param name="format">ReportFormat that will be used to render the report</param>
        /// <returns>Byte array containing the report</returns>
        public byte[] RenderReport(ITaskReportInstance taskReportInstance, byte[] customTemplateData, ReportFormat format)
        {
            // Same flow as the other overload, except that the definition's template data is
            // overridden.
            ReportDefinition reportDefinition = null;
            var taskTemplateReport = taskReportInstance.TaskTemplate;
            if (taskTemplateReport != null)
            {
                reportDefinition = _taskReportTypeManager.GetReportTypeDefinition(taskTemplateReport);
                // The custom template replaces the definition's own Data before rendering. Without
                // a task template the custom data is dropped, because there is no definition to
                // carry it.
                reportDefinition.Data = customTemplateData;
            }

            var reportRenderer = _xmlReportRendererConfiguration.GetXmlReportRenderer(format.Name);
            var resourceAssembly = _taskReportTypeManager.GetReportAssembly(taskReportInstance.TaskTemplate);
            return reportRenderer.RenderReport(taskReportInstance.Xml, reportDefinition, format, resourceAssembly);
        }
    }
}
