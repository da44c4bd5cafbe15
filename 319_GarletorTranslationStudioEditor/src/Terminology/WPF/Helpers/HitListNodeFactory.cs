/*
 * Creates the hit-list tree nodes for one term hit: a termbase header, a plain source term, or a
 * source term with a trailing label. The settings decide whether labels show the termbase name,
 * the source language name, or both. The right-to-left flag given at construction is copied onto
 * every source node. Hits that fail the active filter still get nodes, but those nodes are marked
 * grayed.
 */
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;
using Garletor.TranslationStudio.Editor.Terminology.WPF.Settings;
using Garletor.TranslationStudio.Terminology.HitList;
using System.Text;

namespace Garletor.TranslationStudio.Editor.Terminology.WPF.Helpers
{
    /// <summary>
    /// Factory for creating HitListTreeNode instances with proper configuration.
    /// </summary>
    internal class HitListNodeFactory
    {
        private readonly IHitListSettings _settings;
        private readonly bool _isRightToLeft;

        public HitListNodeFactory(IHitListSettings settings, bool isRightToLeft)
        {
            _settings = settings;
            _isRightToLeft = isRightToLeft;
        }

        /// <summary>
        /// Creates a node for a termbase group header.
        /// </summary>
        public HitListTreeNode CreateTermbaseNode(TermHit hit)
        {
            // Headers pass forceTermbase, so they always show the termbase name even when
            // ShowTermbase is off, and they start expanded.
            return new HitListTreeNode
            {
                Text = CreateTermbaseLabel(hit, true),
                Type = HitListNodeType.Termbase,
                IsGrayed = !hit.MatchesFilter,
                IsExpanded = true
            };
        }

        /// <summary>
        /// Creates a node for a source term.
        /// </summary>
        public HitListTreeNode CreateSourceNode(TermHit hit)
        {
            return new HitListTreeNode
            {
                Text = hit.Text,
                Type = HitListNodeType.Source,
                Hit = hit,
                IsRightToLeft = _isRightToLeft,
                IsGrayed = !hit.MatchesFilter
            };
        }

        /// <summary>
        /// Creates a node for a source term with termbase/language label.
        /// </summary>
        public HitListTreeNode CreateSourceNodeWithLabel(TermHit hit)
        {
            var node = CreateSourceNode(hit);

            // The extra label is built only when at least one setting is on. For example, with
            // both settings on, Score 85, termbase "Med" and language "English", the label is "
            // 85" + "  " + "  Med, English". A score of 0 or less leaves out the number.
            if (_settings.ShowTermbase || _settings.ShowLanguage)
            {
                var labelBuilder = new StringBuilder();

                if (hit.Score > 0)
                {
                    labelBuilder.Append($"  {hit.Score}");
                }

                labelBuilder.Append("  " + CreateTermbaseLabel(hit, false));
                node.AdditionalText = labelBuilder.ToString();
            }

            return node;
        }

        private string CreateTermbaseLabel(TermHit hit, bool forceTermbase)
        {
            // The label always starts with two spaces. If neither part is wanted, only those
            // spaces are returned. The ", " separator is added only when both the name and the
            // language are present.
            var result = "  ";

            if (_settings.ShowTermbase || forceTermbase)
            {
                result += hit.TermbaseName;
            }

            if ((_settings.ShowTermbase || forceTermbase) && _settings.ShowLanguage)
            {
                result += ", ";
            }

            if (_settings.ShowLanguage)
            {
                result += hit.SourceIndex.Name;
            }

            return result;
        }
    }
}
