/*
 * Gives a projects provider or project its task templates. Manual and complex templates live in
 * the wrapped XML workflow and are wrapped anew on each read. Automatic templates come from
 * plug-ins, gathered once and cached, plus any added through this object, which stay in memory
 * only. Lookups by id or name scan automatic, then manual, then complex templates, and return the
 * first match. A complex template is made by CreateComplexTaskTemplate and only joins the workflow
 * through AddComplexTaskTemplate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// The task templates a projects provider or project offers: the automatic tasks its
    /// plug-ins declare, and the manual and complex task templates kept in its XML.
    /// </summary>
    public class Workflow : IWorkflow
    {
        private readonly Xml.Workflow _xml;
        /// <summary>
        /// Null until PluginTemplates first runs, then fixed for this object's life, so plug-ins
        /// that appear later are not seen.
        /// </summary>
        private List<AutomaticTaskTemplate> _lazyPluginTemplates;
        /// <summary>
        /// Filled by AddAutomaticTaskTemplate and never put into the XML workflow.
        /// </summary>
        private readonly List<AutomaticTaskTemplate> _addedAutomaticTemplates = new List<AutomaticTaskTemplate>();

        internal Workflow(Xml.Workflow xml)
        {
            // A null XML workflow starts an empty one, so XmlWorkflow is never null.
            _xml = xml ?? new Xml.Workflow();
        }

        internal Xml.Workflow XmlWorkflow
        {
            get { return _xml; }
        }

        public IComplexTaskTemplate[] ComplexTaskTemplates
        {
            // Each read builds new wrappers, so two reads give different objects for the same XML
            // template; compare them by Id.
            get { return _xml.ComplexTaskTemplates.Select(t => (IComplexTaskTemplate)new ComplexTaskTemplate(this, t)).ToArray(); }
        }

        public IAutomaticTaskTemplate[] AutomaticTaskTemplates
        {
            // Plug-in templates come before added ones, so a lookup finds the plug-in template
            // first when ids clash.
            get { return PluginTemplates.Concat(_addedAutomaticTemplates).Cast<IAutomaticTaskTemplate>().ToArray(); }
        }

        public IManualTaskTemplate[] ManualTaskTemplates
        {
            get { return _xml.ManualTaskTemplates.Select(t => (IManualTaskTemplate)new ManualTaskTemplate(this, t)).ToArray(); }
        }

        public ITaskTemplate GetTaskTemplateByName(string name)
        {
            // Exact, case-sensitive match; with a name shared by several templates, an automatic
            // one wins over a manual one, and a manual one over a complex one.
            return AllTemplates().FirstOrDefault(t => t.Name == name);
        }

        public ITaskTemplate GetTaskTemplateById(string id)
        {
            return AllTemplates().FirstOrDefault(t => t.Id == id);
        }

        /// <summary>
        /// A complex task template that is not yet part of the workflow.
        /// </summary>
        public IComplexTaskTemplate CreateComplexTaskTemplate(string name, string description, ITaskTemplate[] templates)
        {
            // Guid and Id get two separate new values.
            Xml.ComplexTaskTemplate xml = new Xml.ComplexTaskTemplate
            {
                Guid = Guid.NewGuid(),
                Id = Guid.NewGuid().ToString(),
                Name = name,
                Description = description
            };
            // Sub-tasks are kept by id only, in the order given, and the ids are not checked
            // against this workflow.
            foreach (ITaskTemplate template in templates)
            {
                xml.SubTaskTemplates.Add(new Xml.SubTaskTemplate { TaskTemplateId = template.Id });
            }
            return new ComplexTaskTemplate(this, xml);
        }

        public void AddComplexTaskTemplate(IComplexTaskTemplate template)
        {
            // Only complex templates are checked here, while the manual and automatic adds check
            // every kind.
            if (_xml.ComplexTaskTemplates.Any(t => t.Id == template.Id))
            {
                throw new ProjectApiException("The workflow already has a task template with the id " + template.Id + ".");
            }
            // The template must be this implementation's ComplexTaskTemplate, as
            // CreateComplexTaskTemplate makes it; any other IComplexTaskTemplate fails the cast
            // with InvalidCastException.
            _xml.ComplexTaskTemplates.Add(((ComplexTaskTemplate)template).XmlComplexTaskTemplate);
        }

        public void RemoveComplexTaskTemplate(IComplexTaskTemplate template)
        {
            // Removes every complex template with that id; an unknown id leaves the list as it is.
            _xml.ComplexTaskTemplates.RemoveAll(t => t.Id == template.Id);
        }

        public IManualTaskTemplate AddManualTaskTemplate(string id, string name, string description)
        {
            // Defaults to not imported and executable on this machine.
            return AddManualTaskTemplate(id, name, description, false, true);
        }

        public IManualTaskTemplate AddManualTaskTemplate(string id, string name, string description, bool isImported, bool isLocallyExecutable)
        {
            // Defaults to the translation stage.
            return AddManualTaskTemplate(id, name, description, WorkflowStage.Translation, isImported, isLocallyExecutable);
        }

        public IManualTaskTemplate AddManualTaskTemplate(string id, string name, string description,
            WorkflowStage workflowStage, bool isImported, bool isLocallyExecutable)
        {
            if (GetTaskTemplateById(id) != null)
            {
                throw new ProjectApiException("The workflow already has a task template with the id " + id + ".");
            }
            Xml.ManualTaskTemplate xml = new Xml.ManualTaskTemplate
            {
                Guid = Guid.NewGuid(),
                Id = id,
                Name = name,
                Description = description,
                IsImported = isImported,
                IsLocallyExecutable = isLocallyExecutable
            };
            _xml.ManualTaskTemplates.Add(xml);
            ManualTaskTemplate template = new ManualTaskTemplate(this, xml);
            template.WorkflowStage = workflowStage;
            return template;
        }

        public void RemoveManualTaskTemplate(IManualTaskTemplate template)
        {
            _xml.ManualTaskTemplates.RemoveAll(t => t.Id == template.Id);
        }

        public IAutomaticTaskTemplate AddAutomaticTaskTemplate(string id, string name, string description)
        {
            if (GetTaskTemplateById(id) != null)
            {
                throw new ProjectApiException("The workflow already has a task template with the id " + id + ".");
            }
            // It shows in AutomaticTaskTemplates after the plug-in templates and is lost with this
            // object.
            AutomaticTaskTemplate template = new AutomaticTaskTemplate(this, id, name, description);
            _addedAutomaticTemplates.Add(template);
            return template;
        }

        /// <summary>
        /// The manual task templates that can be done on this machine.
        /// </summary>
        public List<IManualTaskTemplate> GetLocalManualTaskTemplates()
        {
            return ManualTaskTemplates.Where(t => t.IsLocallyExecutable).ToList();
        }

        private IEnumerable<ITaskTemplate> AllTemplates()
        {
            // Built afresh on each call; the first call also loads the plug-in templates.
            return AutomaticTaskTemplates.Cast<ITaskTemplate>()
                .Concat(ManualTaskTemplates)
                .Concat(ComplexTaskTemplates);
        }

        /// <summary>
        /// The automatic tasks the plug-ins declare to the plug-in framework, then those they
        /// register in the dependency container; none when neither is set up.
        /// </summary>
        private List<AutomaticTaskTemplate> PluginTemplates
        {
            get
            {
                if (_lazyPluginTemplates == null)
                {
                    List<AutomaticTaskTemplate> templates = new List<AutomaticTaskTemplate>();
                    // With no extension point, no templates come from the plug-in framework.
                    IExtensionPoint extensionPoint = PluginManager.DefaultPluginRegistry.GetExtensionPoint<AutomaticTaskAttribute>();
                    if (extensionPoint != null)
                    {
                        foreach (IExtension extension in extensionPoint.Extensions)
                        {
                            templates.Add(new AutomaticTaskTemplate(this, extension));
                        }
                    }
                    // A registered template whose id is already in the list is skipped, so the
                    // plug-in framework's template wins a shared id.
                    templates.AddRange(RegisteredTemplates().Where(t => templates.All(p => p.Id != t.Id)));
                    _lazyPluginTemplates = templates;
                }
                return _lazyPluginTemplates;
            }
        }

        /// <summary>
        /// The templates of the automatic tasks factory the plug-ins registered in the dependency
        /// container the program or the API started with.
        /// </summary>
        private static IEnumerable<AutomaticTaskTemplate> RegisteredTemplates()
        {
            // The plug-in manager holds no container until the program or the API starts the platform.
            if (StudioPluginManager.PluginRegistry == null)
            {
                return Enumerable.Empty<AutomaticTaskTemplate>();
            }
            IContainer container = StudioPluginManager.Resolve<IContainer>();
            // GetInstance is only called once the container says it can supply the factory.
            if (!container.CanResolve(typeof(IAutomaticTasksFactory)))
            {
                return Enumerable.Empty<AutomaticTaskTemplate>();
            }
            // Any task that is not an AutomaticTaskTemplate is dropped.
            return container.GetInstance<IAutomaticTasksFactory>().GetTasks().OfType<AutomaticTaskTemplate>();
        }
    }
}
