/*
 * Combines the tag, comment and text builders over one shared pair of contexts, and saves or
 * restores builder state around nested content. The factory delegates are kept so that a new
 * builder can be built when the state is pushed.
 */
using System;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders.MarkupContexts;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Xliff.Infrastructure.MarkupBuilders
{
	internal class MarkupBuilder : MarkupBuilderBase
	{
		private readonly Func<IBilingualContentHandler> _output;
		private readonly Func<IDocumentItemFactory> _documentItem;
		private readonly Func<IBilingualContentMessageReporter> _messageReporter;
		internal MarkupTagBuilder MarkupTagBuilder;
		internal CommentBuilder CommentBuilder;
		internal TextBuilder TextBuilder;

		public MarkupBuilder(Func<IBilingualContentHandler> output, Func<IDocumentItemFactory> documentItem, Func<IBilingualContentMessageReporter> messageReporter) : base(output, documentItem, messageReporter)
		{
			IPropertiesFactory Properties() { return _documentItem().PropertiesFactory; }
			_output = output;
			_documentItem = documentItem;
			_messageReporter = messageReporter;
			
			// Both factories are resolved once here and handed to all three builders, which share
			// this instance's contexts.
			var propertiesFactory = Properties();
			var documentItemFactory = _documentItem();
			MarkupTagBuilder = new MarkupTagBuilder(documentItemFactory, propertiesFactory, ContainersContext, PropertiesContext);
			CommentBuilder = new CommentBuilder(documentItemFactory, propertiesFactory, ContainersContext, PropertiesContext);
			TextBuilder = new TextBuilder(documentItemFactory, propertiesFactory, ContainersContext, PropertiesContext);
		}
		
		internal void PushCurrentState()
		{
			// The saved builder gets its own comment and text builders but keeps the current tag
			// builder, so that tag builder is what the matching pop restores.
			var markupBuilder = new MarkupBuilder(_output, _documentItem, _messageReporter);
			markupBuilder.MarkupTagBuilder = MarkupTagBuilder;
			PushCurrentState(markupBuilder);
		}

		internal void PopCurrentState()
		{
			// Expects the matching push to have left a MarkupBuilder on top of ReferenceStates;
			// any other object there makes the cast throw.
			var markupBuilder = (MarkupBuilder)PropertiesContext.ReferenceStates.Pop();
			MarkupTagBuilder = markupBuilder.MarkupTagBuilder;
			PopCurrentState(markupBuilder);
		}
	}
}
