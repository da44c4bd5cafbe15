/*
 * Base for parsers that read an extracted presentation archive. Initialize stores the factory,
 * archive path and settings, and Parse then obtains a DocumentController from the factory,
 * initializes it with the rules map and calls the overridable ReadDocument, where subclasses do
 * the actual reading.
 */
using System;
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;
using Garletor.FileTypeSupport.Framework.NativeApi;
namespace Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework
{
	abstract class AbstractDocumentParser
	{
		#region Data

		protected DocumentController _DocumentController;
		protected string _ExtracedtArchivePath;
		protected IFilterFactory _Factory;
		protected Settings _Settings;
		public EventHandler<ProgressEventArgs> Progress;
		public IDictionary<string, AbstractResource> _ResourceCollection;

		#endregion

		public AbstractPresentationCollection Document { get; set; }

		public void Initialize(IFilterFactory factory, string extractedArchivePath, Settings settings)
		{
			_ExtracedtArchivePath = extractedArchivePath;
			_Factory = factory;
			_Settings = settings;
		}

		/// <summary>
		/// Initialize must be called first, because the factory and archive path it stores are used
		/// here.
		/// </summary>
		public void Parse()
		{
			_DocumentController = (DocumentController)_Factory.GetInstanceByName("DocumentController");
			_DocumentController.Intialize(_Factory, _ExtracedtArchivePath, RulesFileMapper.GetRulesMap());
			ReadDocument();
		}

		public void Update()
		{
		}

		public abstract string GetResourceCollectionName();

		protected virtual void ReadDocument()
		{
		}

		protected void FireOnProgress(float percent)
		{
            // The percent is cast to byte, which drops the fractional part, so 45.7 is reported as
            // 45.
            if (Progress != null)
                Progress(this, new ProgressEventArgs((byte)percent));
		}
	}
}
