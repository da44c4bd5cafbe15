using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;

namespace Garletor.ProjectApi.Reporting.XmlReporting
{
    /// <summary>
    /// The report renderers: the built-in XML, HTML and web archive renderers, and those that
    /// plug-ins add through the "Report Renderers" extension point
    /// (<see cref="XmlReportRendererAttribute"/>); a plug-in renderer of a format replaces the
    /// built-in one. Also holds the extension objects that stylesheets may call besides the
    /// default one.
    /// </summary>
    public class XmlReportRendererConfiguration : IXmlReportRendererConfiguration
    {
        private static readonly Lazy<XmlReportRendererConfiguration> _instance =
            new Lazy<XmlReportRendererConfiguration>(() => new XmlReportRendererConfiguration(() => PluginManager.DefaultPluginRegistry));

        private readonly Hashtable _xslExtensionObjects = new Hashtable();
        private readonly Func<IPluginRegistry> _pluginRegistry;
        private List<IXmlReportRenderer> _lazyRenderers;

        /// <summary>
        /// The configuration over the default plug-in registry.
        /// </summary>
        public static XmlReportRendererConfiguration Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// A configuration over the plug-ins of the registry; with none, the built-in renderers only.
        /// </summary>
        public XmlReportRendererConfiguration(IPluginRegistry pluginRegistry)
            : this(() => pluginRegistry)
        {
        }

        /// <summary>
        /// The registry is asked for only when the renderers are first needed, so the extension
        /// objects can be set before the plug-ins are loaded.
        /// </summary>
        private XmlReportRendererConfiguration(Func<IPluginRegistry> pluginRegistry)
        {
            _pluginRegistry = pluginRegistry;
        }

        /// <summary>
        /// Extension objects by namespace URI, added to every transformation after the default
        /// "urn:XmlReporting" one.
        /// </summary>
        public Hashtable XslExtensionObjects
        {
            get { return _xslExtensionObjects; }
        }

        public IReadOnlyCollection<ReportFormat> GetAllReportFormats()
        {
            return Renderers.SelectMany(r => r.ReportFormats)
                .GroupBy(f => f.Name, StringComparer.OrdinalIgnoreCase)
                .Select(g => g.Last())
                .ToList();
        }

        /// <summary>
        /// The renderer of the format with the name (case ignored); the last one registered wins.
        /// </summary>
        /// <exception cref="ArgumentException">No renderer produces the format.</exception>
        public IXmlReportRenderer GetXmlReportRenderer(string format)
        {
            IXmlReportRenderer renderer = Renderers.LastOrDefault(r =>
                r.ReportFormats.Any(f => string.Equals(f.Name, format, StringComparison.OrdinalIgnoreCase)));
            if (renderer == null)
            {
                throw new ArgumentException("No report renderer produces the format '" + format + "'.", "format");
            }
            return renderer;
        }

        private List<IXmlReportRenderer> Renderers
        {
            get
            {
                if (_lazyRenderers == null)
                {
                    List<IXmlReportRenderer> renderers = new List<IXmlReportRenderer>
                    {
                        new XmlReportRenderer(),
                        new HtmlReportRenderer(),
                        new MhtReportRenderer()
                    };
                    IPluginRegistry registry = _pluginRegistry();
                    IExtensionPoint extensionPoint = registry == null ? null : registry.GetExtensionPoint<XmlReportRendererAttribute>();
                    if (extensionPoint != null)
                    {
                        foreach (IExtension extension in extensionPoint.Extensions)
                        {
                            IXmlReportRenderer renderer = extension.CreateInstance() as IXmlReportRenderer;
                            if (renderer != null)
                            {
                                renderers.Add(renderer);
                            }
                        }
                    }
                    _lazyRenderers = renderers;
                }
                return _lazyRenderers;
            }
        }
    }
}
