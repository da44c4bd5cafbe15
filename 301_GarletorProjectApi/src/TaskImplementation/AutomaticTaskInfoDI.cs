/*
 * Adapts task metadata to the automatic-task info contract, passing each descriptive property
 * straight through to the metadata object and creating the task on demand from a dependency
 * container. The container is taken from the constructor or resolved once there. Every read of
 * Task asks the container for an instance of the metadata's HeavyTaskType, and content-processor
 * tasks get this info's Id before being returned.
 */
using System;
using System.Reflection;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.Platform.Interfaces.DI;
using Garletor.ProjectApi.AutomaticTasks;

namespace Garletor.ProjectApi.TaskImplementation
{
    public class AutomaticTaskInfoDI : IAutomaticTaskInfo
	{
	    private readonly IAutomaticTaskMetaData _automaticTaskMetaData;
	    private readonly IContainer _container;
	    private IAbstractTaskImplementation _task;

	    /// <summary>
	    /// A null container makes the constructor resolve IContainer from the plugin manager; a
	    /// supplied container is used as given.
	    /// </summary>
	    public AutomaticTaskInfoDI(IAutomaticTaskMetaData automaticTaskMetaData, IContainer container = null)
	    {
	        _automaticTaskMetaData = automaticTaskMetaData;
	        _container = container ?? StudioPluginManager.Resolve<IContainer>();
	    }

        public string Id
        {
            get { return _automaticTaskMetaData.Id; }
        }

        public string Name
        {            
            get { return _automaticTaskMetaData.Name; }
        }

        public string Description
        {
            get { return _automaticTaskMetaData.Description; }
        }

        public TaskFileType GeneratedFileType
        {
            get { return _automaticTaskMetaData.GeneratedFileType; }
        }

        public TaskFileType[] SupportedFileTypes
        {
            get { return _automaticTaskMetaData.SupportedFileTypes; }
        }

        public bool AllowMultiple
        {
            get { return _automaticTaskMetaData.AllowMultiple; }
        }

        public bool AllowMultiThreading
        {
            get { return _automaticTaskMetaData.AllowMultiThreading; }
        }

        public bool RestrictedForTaskSequence
        {
            get { return _automaticTaskMetaData.RestrictedForTaskSequence; }
        }

        public string ReportRendererTemplateName
        {
            get { return _automaticTaskMetaData.ReportRendererTemplateName; }
        }

        public string[] SupportedFileExtension
        {
            get { return _automaticTaskMetaData.SupportedFileExtension; }
        }

        public string[] RequiresSettingsPage
        {
            get { return _automaticTaskMetaData.RequiresSettingsPage; }
        }

        public Type RequiredSettingsType
        {
            get { return _automaticTaskMetaData.RequiredSettingsType; }
        }

        public object Task
        {
            get
            {
                // Each read asks the container again, so whether callers share one instance
                // depends on how HeavyTaskType is registered; _task only keeps the most recent
                // result.
                _task = (IAbstractTaskImplementation)_container.GetInstance(_automaticTaskMetaData.HeavyTaskType);
                // Content processors get MetaDataID set to this info's Id; other task types are
                // returned without changes.
                if (_task is AbstractContentProcessorTaskImplementation contentProcessorTaskImplementation)
                {
                    contentProcessorTaskImplementation.MetaDataID = this.Id;
                }

                return _task;
            }
        }

        public Assembly Assembly
        {
            // Assembly comes from HeavyTaskType without creating an instance, so it can be read
            // before Task is ever accessed.
            get { return _automaticTaskMetaData.HeavyTaskType.Assembly; }
        }
    }
}
