using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Parser;
using Localization.Xliff.OM.Core;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
	/// <summary>
	/// The content of an ignorable (what lies between segments, such as the space after a
	/// sentence) goes into the paragraph outside any segment, on both sides: its target side is its
	/// source where it has no target.
	/// </summary>
	internal class IgnorableConsumer : Consumer<XliffElementMessage<Ignorable>>
	{
		private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
		private readonly IXliffTraverser _xliffTraverser;

		public IgnorableConsumer(IParagraphUnitBuilderContext paragraphUnitBuilderContext, IXliffTraverser xliffTraverser)
		{
			_paragraphUnitBuilderContext = paragraphUnitBuilderContext;
			_xliffTraverser = xliffTraverser;
		}

		protected override void Consume(XliffElementMessage<Ignorable> message)
		{
			var ignorable = message.XliffElement;
			_paragraphUnitBuilderContext.SwitchToSource();
			_xliffTraverser.TraverseContainer(ignorable.Source.Text);
			_paragraphUnitBuilderContext.SwitchToTarget();
			_xliffTraverser.TraverseContainer((ignorable.Target ?? (ResourceString)ignorable.Source).Text);
		}
	}
}
