/*
 * When hidden text is not to be processed, collapses each hidden-text run into its start part, so
 * the run's text travels as one item.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.Inx.Entities;
using Garletor.FileTypeSupport.Filters.Inx.Settings;
using Garletor.FileTypeSupport.Filters.Inx.Directories;

namespace Garletor.FileTypeSupport.Filters.Inx.Parser.FeatureHandlers
{
    public sealed class HiddenTextManager
	{
		internal static bool IsHiddenTextStart(string tagContent)
		{
            return tagContent.StartsWith("<hitx", System.StringComparison.Ordinal);
        }

        internal void HandleHiddenTexts(IList<XmlPart> storyParts, UserSettings settings)
		{
            if (!settings.ProcessHiddenText)
			{
                for (int i = 0; i < storyParts.Count; i++)
				{
                    if (storyParts[i].Tag.TagID == TagsEnum.HiddenTextStart)
					{
                        int j = i + 1;
                        // Requires a HiddenTextEnd somewhere after every HiddenTextStart, since j
                        // is never bounds-checked.
                        while (storyParts[j].Tag.TagID != TagsEnum.HiddenTextEnd)
						{
                            // concatenate all the invisible text to the first item
                            storyParts[i].Tag.Text += storyParts[j].Tag.Text;
                            // Removing at j shifts the next part into j, so j never advances. For
                            // example, [Start "a", "b", "c", End] becomes [Start "abc", End].
                            storyParts.RemoveAt(j);
                        }
                    }
                }
            }
        }
	}
}
