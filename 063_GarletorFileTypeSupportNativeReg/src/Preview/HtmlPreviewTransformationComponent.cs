/*
 * Exposes an HTML preview transformation component. Its builder id, target generator, annotation
 * and transformation are all passed through to one regex preview component, while it reports its
 * own fixed string as both processor ids.
 */
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Filters.PreviewCommon;

namespace Garletor.FileTypeSupport.Native.RegEx.Preview
{
	public class HtmlPreviewTransformationComponent : IPreviewTransformationComponent
	{
		/// <summary>
		/// Created once per instance and reused by every delegating member below.
		/// </summary>
		private readonly RegexFileTypePreviewComponent _implementation = new RegexFileTypePreviewComponent();

		public string ComponentBuilderId
		{
			get
			{
				return _implementation.ComponentBuilderId;
			}
		}

		public string AnnotationProcessorId
		{
			get
			{
				// Returns the same string as TransformationProcessorId.
				return "Garletor.FileTypeSupport.Native.RegEx.HtmlPreviewTransformationComponent";
			}
		}
		public string TransformationProcessorId
		{
			get
			{
				return "Garletor.FileTypeSupport.Native.RegEx.HtmlPreviewTransformationComponent";
			}
		}

		public Framework.IntegrationApi.GeneratorId TargetGeneratorId
		{
			get
			{
				return _implementation.TargetGeneratorId;
			}
		}

		public void Annotate(Document bcmDocument)
		{
			_implementation.Annotate(bcmDocument);
		}

		/// <summary>
		/// Both paths go through unchanged; this class does not enforce calling Annotate first.
		/// </summary>
		public void Transform(string inputFilePath, string targetFilePath)
		{
			_implementation.Transform(inputFilePath, targetFilePath);
		}
	}
}
