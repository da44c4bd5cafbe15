/*
 * Checks the conversions of the translation resources API. A core document holding a bold tag pair
 * and tracked changes goes to the light model and back through LiteBCMConverters, both with its
 * changes accepted and with them kept. An AI companion adapter passes search parameters to a
 * plugin in the light model and converts the plugin's answer back. Further tests cover the
 * terminology behaviour host, the round trip of a terminology entry through the public API, and
 * the memory and unit ids a translation unit carries. TrackedDocument builds a fresh fixture for
 * each call, and FirstSegmentPair wraps that fixture's only paragraph unit as a fragment, so no
 * state is shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garletor.Core.Bcm.BcmModel.Skeleton;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.AICompanion.Adapter;
using Garletor.TranslationResourcesApi.AICompanion.Models;
using Garletor.TranslationResourcesApi.LiteBCM.Converters;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal;
using Garletor.TranslationResourcesApi.TB.ApiAdapters.Public;
using Garletor.TranslationResourcesApi.TB.Behaviours;
using Garletor.TranslationResourcesApi.TM.Common;
using Xunit;
using core = Garletor.Core.Bcm.BcmModel;
using Plugin = Garletor.LanguagePlatform.TranslationMemoryApi.AICompanion;

namespace Garletor.TranslationResources.Tests
{
	public class TranslationResourcesApiTests
	{
		/// <summary>
		/// One paragraph unit: a bold "Hello", translated with "Servus " deleted and "Hallo" inserted.
		/// </summary>
		private static core.Document TrackedDocument()
		{
			core.File file = new core.File("f1");
			// Tag pair definition 1 is the one the TagPair below refers to through its second
			// constructor argument. The later tests read its "<b>" and "</b>" contents back from
			// the light model's skeleton.
			file.Skeleton.TagPairDefinitions.Add(new TagPairDefinition(1, "<b>", "</b>"));
			core.Segment sourceSegment = new core.Segment("1") { Id = "s1" };
			core.TagPair bold = new core.TagPair("t1", 1) { TagNumber = "1" };
			bold.Add(new core.TextMarkup("Hello"));
			sourceSegment.Add(bold);
			// Source and target segments get the same "1" argument and differ only in their Id.
			// The AI test reads the source's "s1" back out of the light model.
			core.Segment targetSegment = new core.Segment("1") { Id = "s2" };
			core.RevisionContainer deleted = new core.RevisionContainer(core.RevisionType.Deleted);
			deleted.Add(new core.TextMarkup("Servus "));
			core.RevisionContainer inserted = new core.RevisionContainer(core.RevisionType.Inserted);
			inserted.Add(new core.TextMarkup("Hallo"));
			// Deleted comes before inserted, so the kept revisions read "Deleted Inserted" and the
			// text with revisions reads "Servus Hallo".
			targetSegment.Add(deleted);
			targetSegment.Add(inserted);
			// The paragraph ids matter: the fragment test expects the light fragment's target
			// content to carry "p2", the id of the target segment's paragraph.
			file.ParagraphUnits.Add(new core.ParagraphUnit("pu1", new core.Paragraph { Id = "p1", Children = { sourceSegment } }, new core.Paragraph { Id = "p2", Children = { targetSegment } }));
			return new core.Document("doc", "en-US", "de-DE", new List<core.File> { file });
		}

		/// <summary>
		/// Single() throws unless the document's first file has exactly one paragraph unit. Index 4
		/// is only checked to arrive unchanged in the light fragment.
		/// </summary>
		private static core.Fragment FirstSegmentPair(core.Document document)
		{
			core.ParagraphUnit unit = document.Files[0].ParagraphUnits.Single();
			return new core.Fragment
			{
				DocumentId = "doc", Index = 4, SourceLanguageCode = "en-US", TargetLanguageCode = "de-DE",
				SourceContent = (core.Segment)unit.Source[0], TargetContent = (core.Segment)unit.Target[0], Skeleton = document.Files[0].Skeleton
			};
		}

		[Fact]
		public void ADocumentGoesToTheLightModelAndBackWithItsTagsAndAcceptedChanges()
		{
			LiteBCMConverters converters = new LiteBCMConverters();
			MideLix.BcmLite.Document lite = converters.ConvertToLiteDocument(TrackedDocument());
			Assert.Equal("de-DE", lite.TargetLanguageCode);
			Assert.Equal("<b>", lite.File.Skeleton.TagPairDefinitions.Single().StartTagContent);

			// With true, the changes are accepted: the deleted "Servus " is dropped and the
			// inserted "Hallo" stays as plain text, with no revision container left.
			core.ParagraphUnit accepted = converters.ConvertToCoreDocument(lite, true).Files[0].ParagraphUnits.Single();
			Assert.Equal("Hello", accepted.Source.ToString());
			// The bold tag pair survives the round trip as the first child of the source segment.
			Assert.IsType<core.TagPair>(((core.Segment)accepted.Source[0])[0]);
			Assert.Equal("Hallo", accepted.Target.ToString());
			Assert.Empty(accepted.Target.GetAllChildren<core.RevisionContainer>());

			// With false, both revision containers are kept in their original order.
			core.ParagraphUnit tracked = converters.ConvertToCoreDocument(lite, false).Files[0].ParagraphUnits.Single();
			Assert.Equal("Deleted Inserted", string.Join(" ", tracked.Target.GetAllChildren<core.RevisionContainer>().Select(revision => revision.RevisionType)));
		}

		[Fact]
		public void ASegmentPairGoesToTheLightModelAsItsParagraphsButAStructureTagCannot()
		{
			core.Document document = TrackedDocument();
			MideLix.BcmLite.DocumentFragment lite = new LiteBCMConverters().ConvertToLiteFragment(FirstSegmentPair(document));
			Assert.Equal(4, lite.Index);
			Assert.Equal("p2", lite.TargetContent.Id);
			Assert.Equal("</b>", lite.Skeleton.TagPairDefinitions.Single().EndTagContent);

			// The structure tag is added only after the fragment conversion, so the checks above
			// are not affected. Converting the whole document with it in place must throw
			// NotSupportedException.
			document.Files[0].ParagraphUnits.Single().Source.Add(new core.StructureTag(1));
			Assert.Throws<NotSupportedException>(() => new LiteBCMConverters().ConvertToLiteDocument(document));
		}

		/// <summary>
		/// A fake plugin that records in Asked the parameters it was given and echoes the context
		/// document as its result. This way the adapter's result conversion runs on the tracked
		/// fixture.
		/// </summary>
		private sealed class EchoCompanion : Plugin.IAICompanion
		{
			public Plugin.Model.AISearchParams Asked;

			public string Name { get; set; } = "echo";

			public Plugin.Model.AISettings Settings => null;

			/// <summary>
			/// Answers with the context it was given.
			/// </summary>
			public Task<Plugin.Model.AISearchResult> SearchAsync(Plugin.Model.AISearchParams searchParams)
			{
				Asked = searchParams;
				return Task.FromResult(new Plugin.Model.AISearchResult { Result = searchParams.ContextSegmentPairs });
			}

			public bool DisplaySettingsControl(IWin32Window owner, Plugin.Model.AISettingsDialogParams dialogParams) => false;
		}

		[Fact]
		public async Task AnAICompanionSearchesInTheLightModelAndItsAnswerComesBackWithAndWithoutChanges()
		{
			EchoCompanion plugin = new EchoCompanion();
			// The adapter converts the core search parameters to the plugin's model with the
			// converters, and converts the answer back.
			AICompanionAdapter companion = new AICompanionAdapter(plugin, new LiteBCMConverters());
			core.Document context = TrackedDocument();
			AISearchResult result = await companion.SearchAsync(new AISearchParams
			{
				Prompt = new Prompt { Id = "p1" }, Connection = new Connection { Id = "c1" },
				SegmentPair = FirstSegmentPair(context), ContextSegmentPairs = context, TriggerSource = SearchTriggerSource.Navigation
			});
			// The trigger source crosses between the two models' enums by value.
			Assert.Equal(Plugin.Model.SearchTriggerSource.Navigation, plugin.Asked.TriggerSource);
			Assert.Equal("c1", plugin.Asked.Connection.Id);
			// The plugin sees the light model: the fragment's source content is a paragraph whose
			// only segment keeps the id "s1".
			Assert.Equal("s1", plugin.Asked.SegmentPair.SourceContent.Children.OfType<MideLix.BcmLite.Segment>().Single().Id);
			Assert.Equal("Hallo", result.ResultWithoutRevisions.Files[0].ParagraphUnits.Single().Target.ToString());
			// Kept revisions count in ToString, so the deleted text shows up in front of the
			// inserted text.
			Assert.Equal("Servus Hallo", result.ResultWithRevisions.Files[0].ParagraphUnits.Single().Target.ToString());
			// The plugin's Settings is null, yet the adapter's Settings still offers an empty
			// prompt list.
			Assert.Empty(companion.Settings.Prompts);
		}

		/// <summary>
		/// Only a distinct instance is needed, so Edit simply returns true.
		/// </summary>
		private sealed class EditBehaviour : IEditTerminologyProviderBehaviour
		{
			public bool Edit(IWin32Window owner, ITerminologyProvider terminologyProvider) => true;
		}

		[Fact]
		public void ABehaviourHostKeepsTheLastBehaviourRegisteredForEachType()
		{
			TerminologyBehaviourHost host = new TerminologyBehaviourHost();
			// A type with no registration yields null rather than an exception.
			Assert.Null(host.GetBehaviour<IEditTerminologyProviderBehaviour>());
			EditBehaviour second = new EditBehaviour();
			host.RegisterBehaviour<IEditTerminologyProviderBehaviour>(new EditBehaviour());
			// The second registration for the same interface replaces the first.
			host.RegisterBehaviour<IEditTerminologyProviderBehaviour>(second);
			Assert.Same(second, host.GetBehaviour<IEditTerminologyProviderBehaviour>());
			// Behaviours are keyed by their type argument, so a different behaviour interface
			// stays unregistered.
			Assert.Null(host.GetBehaviour<ICreateTerminologyProviderBehaviour>());
		}

		[Fact]
		public void AnEntryCrossesToThePublicApiAndBackWithItsTermsAndParents()
		{
			// Language and term both point back to their parents, as a loaded entry would.
			Entry entry = new Entry { Id = 7 };
			EntryLanguage german = new EntryLanguage { Name = "German", Locale = "de-DE", ParentEntry = entry };
			german.Terms.Add(new EntryTerm { Value = "Haus", ParentLanguage = german });
			entry.Languages.Add(german);
			entry.Transactions.Add(new EntryTransaction { Type = TransactionType.Origination, Name = "ann", Date = new DateTime(2020, 1, 2) });

			// The language's Locale becomes the public language's LanguageIsoCode.
			MideLix.API.TranslationResources.Terminology.Entries.Entry publicEntry = entry.ToPublicEntry();
			Assert.Equal("de-DE", publicEntry.Languages.Single().LanguageIsoCode);
			Entry back = publicEntry.ToInternalEntry();
			EntryTerm term = back.Languages.Single().Terms.Single();
			Assert.Equal("Haus", term.Value);
			// The back conversion rebuilds the parent links: the term's language leads back to the
			// new entry object itself.
			Assert.Same(back, term.ParentLanguage.ParentEntry);
			Assert.Equal(TransactionType.Origination, back.Transactions.Single().Type);
		}

		[Fact]
		public void ATranslationUnitCarriesItsMemoryAndUnitIds()
		{
			TranslationUnit tu = new TranslationUnit();
			// The unit id is given as the string "42" and is read back as the int 42, paired with
			// the memory id.
			TranslationResourceIdUtil.SetTranslationResourceIdWithTuid(tu, "tm-7", "42");
			Assert.Equal(("tm-7", 42), TranslationResourceIdUtil.GetTranslationResourceTmAndTuId(tu));
			(string tm, List<int> ids) = TranslationResourceIdUtil.GetTranslationUnitIds(new[] { new TranslationUnit(), tu });
			// Of the two units, the one without ids is skipped. The result holds the memory "tm-7"
			// and the single id 42.
			Assert.Equal("tm-7", tm);
			Assert.Equal(new[] { 42 }, ids);
		}
	}
}
