/*
 * Processes an element definition under its own context entry. Its prefix rules, then its suffix
 * rules, are published to the dispatcher, each group under a further context entry. Its banner
 * text, if any, is sent as a separate paragraph unit. Each step skips itself when its data is
 * null, empty or blank. Context pushes and pops are paired inside every step, so the
 * element-definition context is on top again when the next step runs.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Constants;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.ElementDefinitions;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.RoutesInfrastructure;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Services.Parser;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.Processing.ElementDefinitions
{
	internal class ProcessElementDefRoute : FilterRoute<ElementDef>
	{
		private readonly ContextInfoManager _contextInfoManager;
		private readonly GarletorFrameworkService _garletorFrameworkService;
		private readonly IBilingualContentHandler _bilingualContentHandler;
		private readonly IDispatcher _dispatcher;
		private readonly FilterProcessingContext _filterProcessingContext;

		public ProcessElementDefRoute(ContextInfoManager contextInfoManager,
			GarletorFrameworkService garletorFrameworkService,
			IBilingualContentHandler bilingualContentHandler,
			IDispatcher dispatcher,
			FilterProcessingContext filterProcessingContext)
		{
			_contextInfoManager = contextInfoManager;
			_garletorFrameworkService = garletorFrameworkService;
			_bilingualContentHandler = bilingualContentHandler;
			_dispatcher = dispatcher;
			_filterProcessingContext = filterProcessingContext;
		}


		protected override bool CanHandle(ElementDef message)
		{
			return true;
		}

		/// <summary>
		/// The order fixes the output order: prefix rule content, then suffix rule content, then
		/// the banner text paragraph.
		/// </summary>
		protected override void Handle(ElementDef message)
		{
			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.ElementDef);

			OutputPrefixRules(message);
			OutputSuffixRules(message);
			OutputBannerText(message);

			_contextInfoManager.PopContextAndStructureInfo();
		}

		private void OutputPrefixRules(ElementDef elementDef)
		{
			// The "!= true" test covers both a null collection (the result is null) and an empty
			// one (the result is false).
			if (elementDef.PrefixRules?.Any() != true)
			{
				return;
			}

			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.PrefixRules);

			foreach (var prefixRule in elementDef.PrefixRules)
			{
				_dispatcher.Publish(prefixRule);
			}

			_contextInfoManager.PopContextAndStructureInfo();
		}

		private void OutputSuffixRules(ElementDef elementDef)
		{
			if (elementDef.SuffixRules?.Any() != true)
			{
				return;
			}

			// Same pattern as the prefix rules, under the suffix context.
			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.SuffixRules);

			foreach (var suffixRule in elementDef.SuffixRules)
			{
				_dispatcher.Publish(suffixRule);
			}

			_contextInfoManager.PopContextAndStructureInfo();
		}

		private void OutputBannerText(ElementDef elementDef)
		{
			if (string.IsNullOrWhiteSpace(elementDef.BannerText))
			{
				return;
			}

			// The banner context is pushed before the paragraph unit is built so the unit is
			// created with it in the context list.
			_contextInfoManager.PushContextAndStructureInfo(FilterConstants.CustomContextInfos.BannerText);

			var paragraphUnit = _garletorFrameworkService.CreateParagraphUnit(
				_filterProcessingContext.ContextInformations,
				_filterProcessingContext.CurrentStructureInfo);

			// Banner text is unescaped from MIF before it becomes plain text in the unit's source.
			var text = _garletorFrameworkService.CreateText(elementDef.BannerText.UnescapeFromMif());
			paragraphUnit.Source.Add(text);

			// The StartsAt value comes from BannerTextLocation, not from the element definition's
			// own location.
			paragraphUnit.DefaultContext().SetMetaData(FilterConstants.StartsAtMetadataKey, elementDef.BannerTextLocation.ToString());
			_bilingualContentHandler.ProcessParagraphUnit(paragraphUnit);

			_contextInfoManager.PopContextAndStructureInfo();
		}
	}
}
