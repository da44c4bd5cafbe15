/*
 * Turns either a translation memory search result or a segment pair's recorded translation origin
 * into a DisplayInfo: a short match label, two background colors, a text color and an optional
 * icon. GetSearchResultInfo chooses a case from the unit origin, the autopropagation flag and the
 * match score, and uses fixed colors in most cases when no display settings are passed.
 * GetSegmentPairInfo chooses a case from the origin type string. For an interactive origin adapted
 * from an earlier one, it labels by that earlier origin and sets adaptedTranslation. The two
 * methods share only the label constants.
 */
using System.Drawing;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.TranslationResourcesApi.TM.Common;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Common.TranslationMemory
{
    public class DisplayInfoProvider
    {
        /// <summary>
        /// Short labels shown instead of a percentage.
        /// </summary>
        private const string MACHINE_TRANSLATION_TAG = "AT";
        private const string PERFECT_MATCH_TAG = "PM";
        private const string CONTEXT_MATCH_TAG = "CM";
        private const string NEURAL_TRANSLATIONN_TAG = "AI";

        public DisplayInfo GetSearchResultInfo(SearchResult searchResult, TranslationUnitOrigin transUnitOrigin, 
            bool autopropagatedResult, IDisplaySettings displaySettings)
        {
            // White text and no icon are defaults that each branch may override.
            DisplayInfo result = new DisplayInfo()
            {
                TextColor = Color.White,
                Icon = null
            };

            ScoringResult scoringResult = searchResult.ScoringResult;

            // Machine and neural origins are checked before the autopropagation flag and the
            // score, so such a result is labelled AT or AI whatever its Match value.
            if (transUnitOrigin == TranslationUnitOrigin.MachineTranslation || transUnitOrigin == TranslationUnitOrigin.Nmt)
            {
                result.MatchPercent = transUnitOrigin == TranslationUnitOrigin.MachineTranslation ? MACHINE_TRANSLATION_TAG : NEURAL_TRANSLATIONN_TAG;
                if (displaySettings != null)
                {
                    result.BackColor1 = displaySettings.TranslationStatusMachineBG1;
                    result.BackColor2 = displaySettings.TranslationStatusMachineBG2;
                    result.TextColor = displaySettings.TranslationStatusMachineText;
                }
                else
                {
                    result.BackColor1 = Color.DarkSeaGreen;
                    result.BackColor2 = Color.DarkGreen;
                }
            }
            else if (autopropagatedResult)
            {
                // Scores of 100 or more show as 100%, so 101 becomes 100% and 87 stays 87%. With
                // no display settings, this branch sets no back colors, so they stay empty and the
                // text stays white.
                result.MatchPercent = scoringResult.Match >= 100 ? "100%" : string.Format("{0}%", scoringResult.Match);
                if (displaySettings != null)
                {
                    result.BackColor1 = displaySettings.TranslationStatusAutoPropogateBG1;
                    result.BackColor2 = displaySettings.TranslationStatusAutoPropogateBG2;
                    result.TextColor = displaySettings.TranslationStatusAutoPropogateText;
                }
            }
            else if (scoringResult.Match >= 100)
            {
                // A full match whose context matched on both source and target is labelled CM,
                // otherwise 100%. Both use the context colors, or green when there are no
                // settings.
                result.MatchPercent = scoringResult.TextContextMatch == TextContextMatch.SourceTargetMatch ? CONTEXT_MATCH_TAG : "100%";
                if (displaySettings != null)
                {
                    result.BackColor1 = displaySettings.TranslationStatusContextBG1;
                    result.BackColor2 = displaySettings.TranslationStatusContextBG2;
                    result.TextColor = displaySettings.TranslationStatusContextText;
                }
                else
                {
                    result.BackColor1 = Color.DarkSeaGreen;
                    result.BackColor2 = Color.DarkGreen;
                }
            }
            else
            {
                // Fuzzy case below 100: a Match of 75 shows as 75%. The repair icon is set only
                // when metadata exists and has a FuzzyMatchRepair key.
                result.MatchPercent = string.Format("{0}%", scoringResult.Match);
                if (searchResult.MetaData != null && searchResult.MetaData.ContainsKey("FuzzyMatchRepair"))
                {
                    result.Icon = ImageResources.FuzzyMatchRepair;
                }
                if (displaySettings != null)
                {
                    result.BackColor1 = displaySettings.TranslationStatusFuzzyBG1;
                    result.BackColor2 = displaySettings.TranslationStatusFuzzyBG2;
                    result.TextColor = displaySettings.TranslationStatusFuzzyText;
                }
                else
                {
                    result.BackColor1 = Color.Gold;
                    result.BackColor2 = Color.DarkGoldenrod;
                }
            }

            return result;
        }


        public DisplayInfo GetSegmentPairInfo(ISegmentPairProperties segmentProperties, IDisplaySettings fontsAndColorsSettings, out bool adaptedTranslation)
        {
            // Set first so every path reports false unless the adapted-match branch runs.
            adaptedTranslation = false;

            // If no branch below matches the origin type, the result keeps an empty label, default
            // colors and no icon.
            DisplayInfo result = new DisplayInfo()
            {
                MatchPercent = string.Empty,
                BackColor1 = new Color(),
                BackColor2 = new Color(),
                TextColor = new Color(),
                Icon = null
            };

            // This check stands apart from the chain below. An nmt origin meets none of the later
            // conditions, so the AI label and machine colors set here are what is returned.
            if (segmentProperties.TranslationOrigin.OriginType == "nmt")
            {
                result.MatchPercent = NEURAL_TRANSLATIONN_TAG;
                result.BackColor1 = fontsAndColorsSettings.TranslationStatusMachineBG1;
                result.BackColor2 = fontsAndColorsSettings.TranslationStatusMachineBG2;
                result.TextColor = fontsAndColorsSettings.TranslationStatusMachineText;
            }
            if (segmentProperties.TranslationOrigin.OriginType == "mt")
            {
                result.MatchPercent = MACHINE_TRANSLATION_TAG;
                result.BackColor1 = fontsAndColorsSettings.TranslationStatusMachineBG1;
                result.BackColor2 = fontsAndColorsSettings.TranslationStatusMachineBG2;
                result.TextColor = fontsAndColorsSettings.TranslationStatusMachineText;
            }
            else if (segmentProperties.TranslationOrigin.OriginType == "document-match")
            {
                // A document match gets the PM label and the perfect-match colors.
                result.MatchPercent = PERFECT_MATCH_TAG;
                result.BackColor1 = fontsAndColorsSettings.TranslationStatusPerfectBG1;
                result.BackColor2 = fontsAndColorsSettings.TranslationStatusPerfectBG2;
                result.TextColor = fontsAndColorsSettings.TranslationStatusPerfectText;
            }
            else if (segmentProperties.TranslationOrigin.OriginType == "tm" || segmentProperties.TranslationOrigin.OriginType == "auto-aligned")
            {
                // Segments from a rejected version and newly inserted segments both get the TC
                // label and rejected-version colors, whatever their match percent.
                if (TranslationOriginUtil.IsFromRejectedVersion(segmentProperties))
                {
                    result.MatchPercent = "TC";
                    result.BackColor1 = fontsAndColorsSettings.FromRejectedVersionBG1;
                    result.BackColor2 = fontsAndColorsSettings.FromRejectedVersionBG2;
                    result.TextColor = fontsAndColorsSettings.FromRejectedVersionText;
                }
                else if (TranslationOriginUtil.IsNewSegmentInserted(segmentProperties))
                {
                    result.MatchPercent = "TC";
                    result.BackColor1 = fontsAndColorsSettings.FromRejectedVersionBG1;
                    result.BackColor2 = fontsAndColorsSettings.FromRejectedVersionBG2;
                    result.TextColor = fontsAndColorsSettings.FromRejectedVersionText;
                }
                else
                {
                    // At 100 or more, the context colors are used and the label is CM only when
                    // context matched on source and target. Below 100 it is treated as fuzzy, so
                    // 92 shows as 92%.
                    if (segmentProperties.TranslationOrigin.MatchPercent >= 100)
                    {
                        if (segmentProperties.TranslationOrigin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget)
                        {
                            result.MatchPercent = CONTEXT_MATCH_TAG;
                        }
                        else
                        {
                            result.MatchPercent = "100%";
                        }
                        result.BackColor1 = fontsAndColorsSettings.TranslationStatusContextBG1;
                        result.BackColor2 = fontsAndColorsSettings.TranslationStatusContextBG2;
                        result.TextColor = fontsAndColorsSettings.TranslationStatusContextText;
                    }
                    else
                    {
                        result.MatchPercent = string.Format("{0}%", segmentProperties.TranslationOrigin.MatchPercent);
                        result.BackColor1 = fontsAndColorsSettings.TranslationStatusFuzzyBG1;
                        result.BackColor2 = fontsAndColorsSettings.TranslationStatusFuzzyBG2;
                        result.TextColor = fontsAndColorsSettings.TranslationStatusFuzzyText;
                        if (segmentProperties.TranslationOrigin.MetaDataContainsKey("FuzzyMatchRepair"))
                        {
                            result.Icon = ImageResources.FuzzyMatchRepair;
                        }
                    }
                }
            }
            else if (segmentProperties.TranslationOrigin.OriginType == "auto-propagated")
            {
                // An autopropagated segment is labelled CM only for a full match with source and
                // target context. Otherwise the raw percent is shown, so a 100 match without that
                // context shows 100%.
                if (segmentProperties.TranslationOrigin.MatchPercent >= 100 && segmentProperties.TranslationOrigin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget)
                {
                    result.MatchPercent = CONTEXT_MATCH_TAG;
                }
                else
                {
                    result.MatchPercent = string.Format("{0}%", segmentProperties.TranslationOrigin.MatchPercent);
                }
                result.BackColor1 = fontsAndColorsSettings.TranslationStatusAutoPropogateBG1;
                result.BackColor2 = fontsAndColorsSettings.TranslationStatusAutoPropogateBG2;
                result.TextColor = fontsAndColorsSettings.TranslationStatusAutoPropogateText;
            }
            else if (segmentProperties.TranslationOrigin.OriginType == "interactive" && segmentProperties.TranslationOrigin.OriginBeforeAdaptation != null)
            {
                // Adapted match
                ITranslationOrigin orgin = segmentProperties.TranslationOrigin.OriginBeforeAdaptation;
                
                // These checks read the current segment properties, not the earlier origin, and
                // label the match TC.
                if (TranslationOriginUtil.IsFromRejectedVersion(segmentProperties))
                {
                    result.MatchPercent = "TC";
                }
                else if (TranslationOriginUtil.IsNewSegmentInserted(segmentProperties))
                {
                    result.MatchPercent = "TC";
                }
                else if (orgin.OriginType == "nmt")
                {
                    result.MatchPercent = NEURAL_TRANSLATIONN_TAG;
                }
                else if (orgin.OriginType == "mt")
                {
                    result.MatchPercent = MACHINE_TRANSLATION_TAG;
                }
                else if (orgin.OriginType == "document-match")
                {
                    result.MatchPercent = PERFECT_MATCH_TAG;
                }
                else if (orgin.OriginType == "auto-propagated")
                {
                    // An earlier autopropagated origin always shows its raw percent and never gets
                    // CM.
                    result.MatchPercent = string.Format("{0}%", orgin.MatchPercent);
                }
                else if (orgin.OriginType == "tm" || orgin.OriginType == "auto-aligned")
                {
                    if (orgin.MatchPercent >= 100)
                    {
                        // A full earlier match is labelled CM only with source and target context,
                        // otherwise 100%.
                        result.MatchPercent = orgin.TextContextMatchLevel == TextContextMatchLevel.SourceAndTarget ? CONTEXT_MATCH_TAG : "100%";
                    }
                    else
                    {
                        result.MatchPercent = string.Format("{0}%", orgin.MatchPercent);
                        if (orgin.MetaDataContainsKey("FuzzyMatchRepair"))
                        {
                            // The adapted variant of the repair icon marks a repaired fuzzy match
                            // that was then adapted.
                            result.Icon = ImageResources.FuzzyMatchRepair_Adapted;
                        }
                    }
                }

                // This is set even when the earlier origin type matches no case above, in which
                // case the label stays empty.
                adaptedTranslation = true;
            }
           
            return result;
        }


    }
}
