/*
 * Rewrites emoji in each paragraph unit's source content, leaving the target alone, then passes
 * the unit on. At each level, shared helpers move joiner text into cf tag pairs and convert emoji
 * in text, and the same steps then recurse into locked content and nested containers. Finally, any
 * cf pair whose content is all plain emoji placeholders is unwrapped: its placeholders move into
 * the parent and carry the pair's metadata under a "cf_" prefix.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.Emoji;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Processors
{
	internal class ExcelEmojiParserProcessor : AbstractBilingualContentProcessor
	{
		public override void ProcessParagraphUnit(IParagraphUnit paragraphUnit)
		{
			Process(paragraphUnit.Source);

			base.ProcessParagraphUnit(paragraphUnit);
		}

		private void Process(IAbstractMarkupDataContainer container)
		{
			EmojiParserProcessorCommon.MoveJoinerTextsIntoCfTags(container);

			EmojiParserProcessorCommon.ConvertEmojiInTexts(container, ItemFactory, PropertiesFactory);

			foreach (var item in container)
			{
				// Locked content is reached through its Content property, so it is checked before
				// the generic container case.
				if (item is ILockedContent locked)
				{
					Process(locked.Content);
					continue;
				}

				if (item is IAbstractMarkupDataContainer innerContainer)
				{
					Process(innerContainer);
				}
			}

			SplitCfsWithOnlyEmojisInside(container);
		}

		private void SplitCfsWithOnlyEmojisInside(IAbstractMarkupDataContainer container)
		{
			for (int i = 0; i < container.Count; i++)
			{
				var item = container[i];

				if (item is ITagPair cf && EmojiHelpersCommon.IsCfTag(cf) && cf.All(EmojiParserProcessorCommon.IsPlainEmojiPlaceholder))
				{
					var metadata = cf.StartTagProperties.MetaData.ToList();

					cf.RemoveFromParent();

					int indexForInsert = i;

					// For example, a cf pair at index 3 holding two emoji placeholders puts them
					// at 3 and 4, each copying every start-tag metadata key as "cf_" plus the key.
					// i then becomes 4, and the loop resumes at 5. An empty cf pair also passes
					// All; it is just removed, and i steps back one so the item that shifted into
					// its slot is revisited.
					while (cf.Count > 0)
					{
						IPlaceholderTag placeholder = (IPlaceholderTag)cf.First();

						placeholder.RemoveFromParent();

						foreach (var kvp in metadata)
						{
							placeholder.Properties.SetMetaData("cf_" + kvp.Key, kvp.Value);
						}

						container.Insert(indexForInsert, placeholder);
						indexForInsert++;
					}

					i = indexForInsert - 1;
				}
			}
		}
	}
}
