/*
 * An owner-drawn, non-editable combo box whose entries wrap Language objects; each row shows the
 * flag image followed by the display name. AddLanguages fills it with every specific culture and
 * SetLanguages with a caller's list; both can sort by display name under the current culture.
 * SelectedLanguage maps between the selected row and its Language, matching rows by culture name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.Globalization;

namespace Garletor.Platform.UI
{
    /// <summary>
    /// A drop-down list of languages, each drawn with its flag and its display name.
    /// </summary>
    public class FlagsComboBox : ComboBox
    {
        private const int FlagTextSpacing = 4;

        public FlagsComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            ShouldSort = true;
            // Read once here; with OwnerDrawFixed every row, and the closed box, takes this
            // height.
            ItemHeight = FlagsControls.FlagResources.DisplayOptions.FlagsComboBoxHeight;
        }

        /// <summary>
        /// Whether <see cref="AddLanguages"/> sorts the languages by their names.
        /// </summary>
        [Category("Behavior"), DefaultValue(true)]
        public bool ShouldSort { get; set; }

        /// <summary>
        /// The language of the selected entry, or null; setting a language not in the list adds it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Language SelectedLanguage
        {
            get { return (SelectedItem as FlagsComboBoxItem)?.Language; }
            set
            {
                // Null clears the selection instead of adding an entry.
                if (value == null)
                {
                    SelectedIndex = -1;
                    return;
                }
                for (var i = 0; i < Items.Count; i++)
                {
                    // Matching on culture name, ignoring case, lets a different Language instance
                    // for the same culture select the existing row instead of adding a duplicate.
                    if (string.Equals((Items[i] as FlagsComboBoxItem)?.Language?.CultureInfo.Name, value.CultureInfo.Name, StringComparison.OrdinalIgnoreCase))
                    {
                        SelectedIndex = i;
                        return;
                    }
                }
                // Items.Add returns the new index, so a missing language is appended at the end,
                // unsorted even when ShouldSort is on, and selected.
                SelectedIndex = Items.Add(new FlagsComboBoxItem(value));
            }
        }

        /// <summary>
        /// Fills the list with the languages of the specific cultures.
        /// </summary>
        public void AddLanguages()
        {
            // Specific cultures only, so "en-US" gets a row but the neutral "en" does not.
            var items = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Select(culture => new FlagsComboBoxItem(new Language(culture))).ToList();
            if (ShouldSort)
            {
                items.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCulture));
            }
            // Saved first because Items.Clear drops the selection; it is then found again by
            // culture name, or appended if the new list lacks it.
            var selected = SelectedLanguage;
            Items.Clear();
            Items.AddRange(items.Cast<object>().ToArray());
            if (selected != null)
            {
                SelectedLanguage = selected;
            }
        }

        /// <summary>
        /// Fills the list with <paramref name="languages"/> (sorted by name if <see cref="ShouldSort"/>; null empties
        /// it) and selects the first.
        /// </summary>
        public void SetLanguages(IList<Language> languages)
        {
            // Null counts as an empty list, which leaves the box empty with nothing selected.
            var items = (languages ?? new Language[0]).Select(language => new FlagsComboBoxItem(language)).ToList();
            if (ShouldSort)
            {
                items.Sort((x, y) => string.Compare(x.DisplayName, y.DisplayName, StringComparison.CurrentCulture));
            }
            Items.Clear();
            Items.AddRange(items.Cast<object>().ToArray());
            SelectedIndex = items.Count > 0 ? 0 : -1;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            // The background goes first so the flag and text paint over the selection highlight.
            e.DrawBackground();
            // Index is -1 when nothing is selected, so the background and focus are still drawn
            // but no content.
            if (e.Index >= 0 && e.Index < Items.Count && Items[e.Index] is FlagsComboBoxItem item)
            {
                var x = e.Bounds.Left + 2;
                var flag = new FlagsControls.FlagResources(item.Language).Image;
                if (flag != null)
                {
                    // Centred vertically by integer division: in a 20-pixel row an 11-pixel flag
                    // starts 4 pixels down, and it is drawn at its own size.
                    e.Graphics.DrawImage(flag, x, e.Bounds.Top + (e.Bounds.Height - flag.Height) / 2, flag.Width, flag.Height);
                    // Without a flag the text starts 2 pixels from the left edge.
                    x += flag.Width + FlagTextSpacing;
                }
                // NoPrefix keeps an '&' in a name literal; EndEllipsis cuts a long name to the
                // width left after the flag.
                TextRenderer.DrawText(e.Graphics, item.DisplayName, e.Font, new Rectangle(x, e.Bounds.Top, e.Bounds.Right - x, e.Bounds.Height),
                    e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        /// <summary>
        /// A language entry of the list.
        /// </summary>
        public class FlagsComboBoxItem
        {
            public FlagsComboBoxItem(Language language)
            {
                Language = language;
            }

            public Language Language { get; }

            public string DisplayName => Language.DisplayName;

            /// <summary>
            /// The combo box shows this text for an entry wherever it renders items without owner
            /// drawing.
            /// </summary>
            public override string ToString()
            {
                return DisplayName;
            }
        }
    }
}
