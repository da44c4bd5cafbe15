/*
 * Decides, from the current state of a shared TagParser, whether the parsed piece should be stored
 * in the XLIFF output. To inform that decision it tracks table, story and cross-reference regions
 * through a table of opening/closing tag pairs. ProcessTag must be called for each tag to open and
 * close those rows, and IsNeedsToBeStoredInXliff then reads the resulting state. Text is always
 * stored, while unknown tags inside any open pair region are not.
 */
using Garletor.FileTypeSupport.Filters.Icml.Datacontainers;

namespace Garletor.FileTypeSupport.Filters.Icml.DynamicParser.FeatureHandlers
{
    internal sealed class StoringChecker
    {
        /// <summary>
        /// Rows from this index on (the story and cross-reference pairs) count as structures; rows
        /// before it are table pairs.
        /// </summary>
        private const short StructurePairsFirstIndex = 3;
        private readonly bool[] isPairStart;
        /// <summary>
        /// Each row holds an opening tag and the tag that closes it; rows 1 and 2 both open on
        /// CellEnd.
        /// </summary>
        private readonly IcmlTags[,] pairs;

        private readonly TagParser parser;
        /// <summary>
        /// Stays -1 until an empty-cell case opens row 1 or 2. Nothing sets it back, so the
        /// empty-cell check in ProcessTag runs only until then.
        /// </summary>
        private int foundPairIndex;
        /// <summary>
        /// True when the tag processed just before was a self-closing CellStart.
        /// </summary>
        private bool isPreviousShortCell;

        public StoringChecker(TagParser parser)
        {
            pairs = new[,]
            {
                {IcmlTags.TableStart, IcmlTags.CellStart},
                {IcmlTags.CellEnd, IcmlTags.CellStart},
                {IcmlTags.CellEnd, IcmlTags.TableEnd},
                {IcmlTags.StoryEnd, IcmlTags.StoryStart},
                {IcmlTags.CrossReferenceSourceStart, IcmlTags.CrossReferenceSourceEnd}
            };

            isPairStart = new bool[PairsCount];
            this.parser = parser;
            isPreviousShortCell = false;
            foundPairIndex = -1;
        }

        public bool IsNeedsToBeStoredInXliff
        {
            get
            {
                if (parser.IsTag)
                {
                    //general internal tags
                    var result = TagDirectory.IsNeedsToBeStoredInXliff(parser.TagID);
                    if (result)
                    {
                        return true;
                    }

                    //handling unknown tags
                    if (parser.TagID == IcmlTags.Unknown && parser.IsTranslatableContentReached)
                    {
                        if (IsInsidePair || (parser.UnknownTagSelf != null && parser.IsInUnknownTag) ||
                            (parser.UnknownTagSelf != null && parser.ParsedText.Contains("</")))
                        {
                            return false;
                        }
                        return true;
                    }
                    // Known tags that TagDirectory does not list, and unknown tags before
                    // translatable content, are not stored.
                    return false;
                }
                //text always should be translated
                return true;
            }
        }

        public bool IsStructureStarted
        {
            get
            {
                var result = false;
                // Only the structure rows are checked, so an open table row alone does not count.
                for (var i = StructurePairsFirstIndex; i < PairsCount; i++)
                {
                    if (isPairStart[i])
                    {
                        result = true;
                    }
                }
                return result;
            }
        }

        private int PairsCount
        {
            get { return pairs.GetLength(0); }
        }

        private bool IsInsidePair
        {
            get
            {
                foreach (var check in isPairStart)
                {
                    if (check)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void ProcessTag()
        {
            for (var i = 0; i < PairsCount; i++)
            {
                // An open row can only be closed here. A closed row can only open when the tag is
                // visible and no structure row is open.
                if (isPairStart[i])
                {
                    if (parser.IsVisiblePart && (parser.TagID == pairs[i, 1]))
                    {
                        isPairStart[i] = false;
                        //switch off parents
                        for (var j = 0; j < PairsCount; j++)
                        {
                            if ((j != i) && (pairs[j, 0] == pairs[i, 0]))
                            {
                                isPairStart[j] = false;
                            }
                        }
                    }
                }
                else if ((parser.TagID == pairs[i, 0]) && (!IsStructureStarted && (parser.IsVisiblePart)))
                {
                    isPairStart[i] = true;
                }
            }

            //special check for empty table cells
            if ((foundPairIndex == -1) && (parser.TagID == IcmlTags.CellStart))
            {
                if (parser.ParsedText.Contains("/>") || isPreviousShortCell)
                {
                    foundPairIndex = 1;
                    isPairStart[foundPairIndex] = true;
                }
                //hold cell search mode on
                if (parser.ParsedText.Contains("/>"))
                {
                    isPreviousShortCell = true;
                }
                else
                {
                    isPreviousShortCell = false;
                }
            }

            // A TableEnd right after a self-closing cell opens row 2. Because this happens after
            // the row loop, that same TableEnd does not close it.
            if ((parser.TagID == IcmlTags.TableEnd) && (isPreviousShortCell))
            {
                foundPairIndex = 2;
                isPairStart[foundPairIndex] = true;
            }
            else if ((parser.TagID == IcmlTags.CellStart) && (parser.ParsedText.Contains("/>")))
            {
                isPreviousShortCell = true;
            }
            else
            {
                isPreviousShortCell = false;
            }
        }
    }
}
