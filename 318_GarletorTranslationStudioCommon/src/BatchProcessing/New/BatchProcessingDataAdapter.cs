/*
 * Wraps a batch-processing shared-data model so it can be passed where an
 * IBatchProcessingWizardDataAdapter is expected, taking only the model's task template when it is
 * constructed. TaskTemplate is the one member that works, as a plain read-write property held by
 * the adapter itself. Every other property accessor and every method, including the custom-data
 * and lifecycle members, throws NotSupportedException, so callers can only read or assign the
 * template through it.
 */
using System;
using System.Collections.Generic;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing.New
{
	internal class BatchProcessingDataAdapter : IBatchProcessingWizardDataAdapter
	{
		/// <summary>
		/// The template reference is read from the model once, here, so a template later assigned
		/// on the model is not seen through this adapter, and one assigned here does not reach the
		/// model.
		/// </summary>
		public BatchProcessingDataAdapter(IBatchProcessingSharedData model)
		{
			TaskTemplate = model.TaskTemplate;
		}

		#region IBatchProcessingWizardDataAdapter implementation
		public IProject Project => throw new NotSupportedException();

		public BatchProcessingMode Mode => throw new NotSupportedException();

		public TaskFileType[] InitialTaskFileTypes => throw new NotSupportedException();

		public ITranslatableFile[] TranslatableFiles => throw new NotSupportedException();

		public ITaskTemplate TaskTemplate { get; set; }

		/// <summary>
		/// Both accessors throw, so unlike TaskTemplate the custom-template flag cannot be read or
		/// changed through this adapter.
		/// </summary>
		public bool CustomTaskTemplate
		{
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}

		public bool AllowInitialSplitTask => throw new NotSupportedException();

		public ITranslatableFile[] SelectedTranslatableFiles
		{
			get => throw new NotSupportedException();
			set => throw new NotSupportedException();
		}
		public bool LogonFailed => throw new NotSupportedException();
		public bool LogonCancelled => throw new NotSupportedException();
		public bool ServerConnectionError => throw new NotSupportedException();
		public bool SuccessFullyConnectedAndLoggedOn => throw new NotSupportedException();

		public bool CanSelectFile(ITranslatableFile file)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region IWizardData implementation

		/// <summary>
		/// These custom-data and wizard lifecycle members all throw, so the adapter cannot serve a
		/// caller that stores wizard data or reports cancel, close or finish through it.
		/// </summary>
		public object GetCustomData(string key)
		{
			throw new NotSupportedException();
		}

		public IDictionary<string, object> GetCustomDataCollection()
		{
			throw new NotSupportedException();
		}

		public void OnCancel()
		{
			throw new NotSupportedException();
		}

		public void OnClose()
		{
			throw new NotSupportedException();
		}

		public void OnFinish()
		{
			throw new NotSupportedException();
		}

		public void RemoveCustomData(string key)
		{
			throw new NotSupportedException();
		}

		public void SetCustomData(string key, object value)
		{
			throw new NotSupportedException();
		}

		public void WriteSummary(IWizardSummaryWriter writer)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
