using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.PowerPoint.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.Factories;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Datacontainers;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.DocumentControllerFramework;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Elements.Slide;
using Garletor.FileTypeSupport.Filters.PowerPoint.FileFormat.Packaging.UnZipPackagePart;
using Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Common;
using Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Generator.Specialized;
using Garletor.FileTypeSupport.Filters.PowerPoint.NativeData;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Generator
{
	/// <summary>
	/// Entry point for bilingual writing. GARLETOR Open Exchange XML is transformed into
	/// target representation.
	/// </summary>
	/// <remarks>Comments for events see <see cref="Garletor.FileTypeSupport.Framework.NativeApi.IBilingualDocumentWriter"/></remarks>
	internal class WriterImpl : IDisposable
	{
		#region Private Members

		/// <summary>
		/// Implementation for extracting office docs.
		/// </summary>
		private DocumentExtractImpl _DocumentExtractImpl;

		/// <summary>
		/// Maintains a <see cref=" BuildParagraph"/> property in source resource.
		/// </summary>
		private AbstractEventsBuilder _EventsBuilder;

		/// <summary>
		/// Represents the factory for creating all objects used by the filter.
		/// </summary>		
		private FilterFactory _Factory;


		/// <summary>
		/// Represents the source office document
		/// </summary>
		private string _SourceFileName;

		/// <summary>
		/// Represents the target office document
		/// </summary>
		private AbstractPresentationCollection _TargetDocument;

		/// <summary>
		/// Represents the target office document
		/// </summary>
		private string _TargetFileName;

		#region Representation Logic Members
		/// <summary>
		/// Responsible for creating open xml sdk objects from xml data.
		/// </summary>
		private BuildObjectsFromXMLContent _Builder;

		/// <summary>
		/// Initializes the properties needed for processing
		/// source resources.
		/// </summary>
		private InializeXSLProcessor _InializeProcessor;

		/// <summary>
		/// Completes the processing of a source resource.
		/// </summary>
		private CloseXSLProcessor _CloseProcessor;

		/// <summary>
		/// Represents current target resource currently being processed.
		/// </summary>
		private AbstractResource _CurrentTargetResource;

		/// <summary>
		/// Transformer for resources
		/// </summary>
		private AbstractTransformer _Transformar;

		/// <summary>
		/// Builds the target document.
		/// </summary>
		private Specialized.BuildVisitor _Visitor;

		#endregion Representation Logic Members

		/// <summary>
		/// Represents the settings object
		/// </summary>
		private PowerPoint.Common.Settings Settings { get; set; }

		#endregion	Private Members.

		#region Public Methods


		/// <summary>
		/// Initialises the factory and lower level processing objects.
		/// </summary>
		/// <param name="srcFilename">The value for source file name.</param>
		/// <param name="tgtFileName">The value for target file name.</param>
		/// <param name="settings">The value for settings.</param>
		public void Initialise(string srcFilename, string tgtFileName, PowerPoint.Common.Settings settings)
		{
			_SourceFileName = srcFilename;
			_TargetFileName = tgtFileName;
			Settings = settings;
			_Factory = new FilterFactory();
			_EventsBuilder = (EventsBuilder)_Factory.GetInstanceByName("EventsBuilder");
			_DocumentExtractImpl = (DocumentExtractImpl)_Factory.GetInstanceByName("DocumentExtractImpl");
			_DocumentExtractImpl.Initialize(_SourceFileName, _TargetFileName, settings, _Factory);
			_TargetDocument = (AbstractPresentationCollection)(object)_Factory.CreatePhysicalInstance("DocumentCollection");
			// _Builder is created again in InializeTransformarDelegates, and only that second
			// instance is subscribed. This must come after _EventsBuilder has been assigned.
			_Builder = new BuildObjectsFromXMLContent(BuildParagraph);

			InializeTransformarDelegates();
			_Visitor = new BuildVisitor();
			// The GENERATOR rule type selects writing rules. Content building uses
			// GENERATOR_BUILDER instead.
			_Visitor.RuleType = RuleFileType.GENERATOR;
		}

		/// <summary>
		/// Starts the input of the document.
		/// </summary>
		public void StartOfInput()
		{
			// If unpacking or parsing fails, the extracted archive is deleted before rethrowing,
			// because EndOfInput (which holds the general cleanup) will not run after a failed
			// start.
			try
			{
				// The factory is given to the builder here and not in Initialise, so StartOfInput
				// must always follow Initialise.
				_EventsBuilder.Factory = _Factory;
				_EventsBuilder.StartOfInput();
				// The visitor is initialised only after parsing, because it needs the parsed
				// document and the extraction path.
				_DocumentExtractImpl.Parse();
				_Visitor.Initialize(_Factory, _DocumentExtractImpl.AbstractDocumentParser.Document);
				_Visitor.ExtractedFilePath = _DocumentExtractImpl.ExtractArchivePath;
				_Visitor.Factory = _Factory;
				_Visitor.Settings = Settings;
			}
			catch
			{
				_DocumentExtractImpl.DeleteTempArchive();
				throw;
			}
		}

		/// <summary>
		/// Handles the start tag segment.
		/// </summary>
		/// <param name="tagInfo">The information for segment start tag.</param>
		public void SegmentStartTag(ISegmentPairProperties tagInfo)
		{
			_EventsBuilder.SegmentStartTag(tagInfo);
		}

		/// <summary>
		/// Used for setting a record of text.		
		/// </summary>
		/// <param name="textProperties">The text properties of records to be set.</param>
		public void Text(ITextProperties textProperties)
		{
			_EventsBuilder.Text(textProperties);
		}

		/// <summary>
		/// Handles the structure tag.
		/// </summary>
		/// <param name="tagInfo">The information for structure tag.</param>
		public void StructureTag(IAbstractTagProperties tagInfo)
		{
			_EventsBuilder.StructureTag(tagInfo);
		}

		/// <summary>
		/// Used for starting the inline tags.
		/// </summary>
		/// <param name="tagInfo">The text properties.</param>
		public void InlineStartTag(IAbstractTagProperties tagInfo)
		{
			_EventsBuilder.InlineStartTag(tagInfo);
		}

		/// <summary>
		/// Used for ending the inline tags.
		/// </summary>
		/// <param name="tagInfo">The tag info.</param>
		public void InlineEndTag(IAbstractBasicTagProperties tagInfo)
		{
			_EventsBuilder.InlineEndTag(tagInfo);
		}

		/// <summary>
		/// Handles the inline placeholder tag.
		/// </summary>
		/// <param name="tagInfo">The information for inline placeholder tag.</param>
		public void InlinePlaceholderTag(IAbstractTagProperties tagInfo)
		{
			_EventsBuilder.InlinePlaceholderTag(tagInfo);
		}

		/// <summary>
		/// Used for changing the context of text.
		/// </summary>
		/// <param name="contexts">The context properties.</param>
		public void ChangeContext(IContextProperties contexts)
		{
			_EventsBuilder.ChangeContext(contexts);
		}

		/// <summary>
		/// Used for ending the input of the document.
		/// </summary>
		/// <remarks>The target document is built in the EndOfInput and
		/// an OpenXML SDK object is created.</remarks>
		public void EndOfInput()
		{
			try
			{
				// EndOfInput on the builder can still raise the close delegate for the last part,
				// so it has to finish before the updated path list is read.
				_EventsBuilder.EndOfInput();
				// The list of changed parts, filled by InializeTransformar and CloseTransformar
				// during the events, must be handed to the parser's document before Update
				// repackages the file.
				_DocumentExtractImpl.AbstractDocumentParser.Document.UpdatedFilePath = _TargetDocument.UpdatedFilePath;
				_DocumentExtractImpl.Update();
			}
			finally
			{
				// Cleanup runs whether the update succeeds or throws, so the temporary source copy
				// and the extracted archive never outlive this call.
				Cleanup();
			}
		}

		/// <summary>
		/// Remove any local members
		/// </summary>
		private void Cleanup()
		{
			// Unsubscribing the three handlers drops the builder's references to this writer.
			// Cleanup may run twice (EndOfInput and then Dispose); removing a delegate that is no
			// longer subscribed has no effect, so a second run is harmless.
			if (_EventsBuilder != null)
			{
				_EventsBuilder._BuildParagraph -= _Builder;
				_EventsBuilder._InializeXSLProcessor -= _InializeProcessor;
				_EventsBuilder._CloseXSLProcessor -= _CloseProcessor;
			}
			// Both fields stay null if Initialise was never called, so Dispose on an uninitialised
			// writer does nothing.
			if (_DocumentExtractImpl != null)
			{
				_DocumentExtractImpl.DeleteTempSourceFile();
				_DocumentExtractImpl.DeleteTempArchive();
			}
		}

		/// <summary>
		/// Sets the information for custom tag.
		/// </summary>
		/// <param name="customInfoProperties">The custom tag info properties.</param>
		public void CustomInfo(ICustomInfoProperties customInfoProperties)
		{
		}

		/// <summary>
		/// Start locked content		
		/// </summary>
		public void StartLockedContent()
		{
			_EventsBuilder.StartLockedContent();
		}

		/// <summary>
		/// End locked content
		/// </summary>
		public void EndLockedContent()
		{
			_EventsBuilder.EndLockedContent();
		}

		/// <summary>
		/// Sets the output properties		
		/// </summary>
		public void SetOutputProperties()
		{
			_EventsBuilder.SetOutputProperties();
		}

		#endregion Public Methods


		/// <summary> 
		/// Builds up the Paragraph,Picture or Table from xml string.
		/// </summary>
		/// <param name="xmlString">The xml string to be build up.</param>
		private void BuildParagraph(string xmlString)
		{
			// Each paragraph fragment is merged into the part as it arrives, not collected until
			// close. This requires InializeTransformar to have already set _Transformar and
			// _CurrentTargetResource.
			BuildContent(xmlString);
			_Transformar.TransformExistingDocument(RuleFileType.GENERATOR);
		}

		/// <summary>
		/// Initializes the Transformer based on the Document type like 
		/// Notes or Slides or DataModel.
		/// </summary>
		/// <param name="relativeFilePath">The relative file path.</param>
		/// <param name="resourceType">Type of the resource.</param>
		private void InializeTransformar(string relativeFilePath, string resourceType)
		{
			// The part is recorded as changed as soon as it is opened, even if no close payload
			// follows.
			_TargetDocument.AddToUpdatedFilePathList(relativeFilePath);
			_CurrentTargetResource = _Factory.CreatePhysicalInstance(resourceType);

			_CurrentTargetResource.Parent = _TargetDocument;

			_CurrentTargetResource.SetAttributeValueByName("filerelativepath", relativeFilePath);
			_CurrentTargetResource.SetCurrentNodePartTable(_TargetDocument);
			_Transformar = (AbstractTransformer)_Factory.GetInstanceByName(_CurrentTargetResource.GetAssociateTransformer());
			// The shared visitor is pointed at the new resource before the transformer is
			// initialised with it. Each part therefore reuses one visitor, retargeted every time a
			// part opens.
			_Visitor.TargetDocument = _CurrentTargetResource;
			// The part path is appended directly to the extraction path, so relativeFilePath is
			// expected to supply any leading separator. CloseTransformar, by contrast, inserts one
			// itself for the rels path.
			_Transformar.InitializeTransformer(_Factory, _CurrentTargetResource, _Visitor, RuleFileType.GENERATOR, _DocumentExtractImpl.ExtractArchivePath + relativeFilePath);
			_Transformar.Transform();
		}

		/// <summary>
		/// Transforms the target resource.
		/// </summary>
		/// <param name="xmlString">The string of xml to be Transformed.</param>
		private void CloseTransformar(string xmlString)
		{
			// An empty close payload leaves the current part untouched: nothing is overwritten and
			// no relationship part is recorded. The transformer reference is also kept.
			if (string.IsNullOrEmpty(xmlString))
			{
				return;
			}

			BuildContent(xmlString);
			_Transformar.TransformExistingDocument(RuleFileType.GENERATOR);
			// The part is overwritten only after the final XML has been merged into the existing
			// document, so that post-processing sees the finished content.
			_Transformar.OverWriteTarget();
			_CurrentTargetResource.PostProcess(_Visitor);
			// The relationship part is listed as changed only when a path is set and the file
			// actually exists in the extracted archive. A missing rels file is skipped rather than
			// reported.
			var relsRelativePath = _CurrentTargetResource.GetAttributeValueByName("RelsFilePath");
			if (!string.IsNullOrEmpty(relsRelativePath))
			{
				if (File.Exists(_DocumentExtractImpl.ExtractArchivePath + "\\" + relsRelativePath))
				{
					_TargetDocument.AddToUpdatedFilePathList(relsRelativePath);
				}
			}
			// Clearing the transformer marks the end of the current part. A new
			// InializeTransformar call must come before the next BuildParagraph.
			_Transformar = null;
		}

		/// <summary>
		/// Builds the content to be sent in close Transformar.
		/// </summary>
		/// <param name="xmlString">The XML string.</param>
		private void BuildContent(string xmlString)
		{
			// The visitor walks the current resource before each XML fragment is transformed, so
			// every fragment is built against the resource's current state.
			_CurrentTargetResource.Accept(_Visitor);
			_Transformar.InitializeXmlTransformer(_Factory, _CurrentTargetResource, _Visitor, RuleFileType.GENERATOR_BUILDER);
			_Transformar.TransformXmlResource(xmlString);
		}

		/// <summary>
		/// Initializes the transformer delegates for all event builders and updates them.
		/// </summary>
		private void InializeTransformarDelegates()
		{
			_Builder = new BuildObjectsFromXMLContent(BuildParagraph);
			_EventsBuilder._BuildParagraph += _Builder;
			_InializeProcessor = new InializeXSLProcessor(InializeTransformar);
			_EventsBuilder._InializeXSLProcessor += _InializeProcessor;
			_CloseProcessor = new CloseXSLProcessor(CloseTransformar);
			_EventsBuilder._CloseXSLProcessor += _CloseProcessor;
		}

		/// <summary>
		/// Closes all the opened Transformar Objects.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
		}
	}
}
