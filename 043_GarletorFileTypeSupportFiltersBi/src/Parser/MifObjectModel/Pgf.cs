/*
 * Pgf is a paragraph format holding a tag, direction, language, autonumber flag and definition,
 * and a font, with null meaning not set. ApplyPropertiesFrom overlays every set property of
 * another format. ApplyPropertiesFromLastSeen fills only the gaps, and only where the catalog
 * entry with the same tag leaves them unset too. IsLeftToRight reads the direction.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel.Font;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Parser.MifObjectModel
{
    internal class Pgf
    {
        public string Tag { get; set; }
        public string PgfDir { get; set; }
        public string PgfLanguage { get; set; }
        public bool? IsAutoNum { get; set; }
        public Font.Font PgfFont { get; set; }
        public AutoNumberDefinition AutoNumberDefinition { get; set; }

        public Pgf Clone()
        {
            return new Pgf
            {
                Tag = Tag,
                PgfDir = PgfDir,
                PgfFont = PgfFont?.Clone(),
                PgfLanguage = PgfLanguage,
                IsAutoNum = IsAutoNum
            };
        }

        public void ApplyPropertiesFrom(Pgf source)
        {
            if (source == null)
            {
                return;
            }

            // The font is merged rather than replaced, and an empty font is created first if this
            // format has none.
            if (source.PgfFont != null)
            {
                if (PgfFont == null)
                {
                    PgfFont = new Font.Font();
                }

                PgfFont.ApplyPropertiesFrom(source.PgfFont);
            }

            if (source.PgfDir != null)
            {
                PgfDir = source.PgfDir;
            }

            if (source.PgfLanguage != null)
            {
                PgfLanguage = source.PgfLanguage;
            }

            // IsAutoNum is copied whenever the source has a value, so a false in the source
            // overrides a true here.
            if (source.IsAutoNum.HasValue)
            {
                IsAutoNum = source.IsAutoNum;
            }

            if (source.AutoNumberDefinition != null)
            {
                AutoNumberDefinition = source.AutoNumberDefinition;
            }
        }

        /// <summary>
        /// Only properties that are missing on this model are applied from lastSeen
        /// </summary>
        /// <param name="lastSeen"></param>
        /// <param name="pgfCatalog"></param>
        /// <param name="fontCatalog"></param>
        public void ApplyPropertiesFromLastSeen(Pgf lastSeen, List<Pgf> pgfCatalog, List<Font.Font> fontCatalog)
        {
            if (lastSeen == null)
            {
                return;
            }

            Pgf declarationModel = null;

            // The first catalog entry with the same tag serves as the declaration. A format that
            // is itself that entry gets no declaration, so it is judged only on its own
            // properties.
            if (!string.IsNullOrEmpty(Tag))
            {
                declarationModel = pgfCatalog.FirstOrDefault(x => x.Tag == Tag);
            }

            if (declarationModel == this)
            {
                declarationModel = null;
            }

            if (lastSeen.PgfFont != null)
            {
                if (PgfFont == null)
                {
                    // A missing font starts as a copy of the declaration's font, so declared
                    // values are in place before ApplyMissingPropertiesOnly merges in the
                    // last-seen font.
                    PgfFont = declarationModel?.PgfFont?.Clone() ?? new Font.Font();
                }

                PgfFont.ApplyMissingPropertiesOnly(lastSeen.PgfFont, fontCatalog);
            }

            // A property is taken from lastSeen only when both this format and its declaration
            // lack it. For example, with tag Body declared as LTR and lastSeen set to RTL, PgfDir
            // stays null.
            if (PgfDir == null && declarationModel?.PgfDir == null)
            {
                PgfDir = lastSeen.PgfDir;
            }

            if (PgfLanguage == null && declarationModel?.PgfLanguage == null)
            {
                PgfLanguage = lastSeen.PgfLanguage;
            }

            if (IsAutoNum == null && declarationModel?.IsAutoNum == null)
            {
                IsAutoNum = lastSeen.IsAutoNum;
            }

            if (AutoNumberDefinition == null && declarationModel?.AutoNumberDefinition == null)
            {
                AutoNumberDefinition = lastSeen.AutoNumberDefinition;
            }
        }

        internal bool IsLeftToRight()
        {
            if (PgfDir == null)
            {
                return false;
            }

            // Only INHERITLTR and LTR count as left to right; null and any other value return
            // false.
            return PgfDir == "INHERITLTR" || PgfDir == "LTR";
        }
    }
}
