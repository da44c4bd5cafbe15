/*
 * Edits a hit list settings object in place and redraws a sample hit after each change. The
 * constructor adds one check box per on/off option and one font button per font and colour pair,
 * each bound to a read and a write delegate for its setting. A change from a check box or a font
 * dialog writes straight into the current settings object, then UpdatePreview rebuilds the sample
 * tree. Setting Settings first refreshes the check boxes while _InternalChange is true, so their
 * change handlers write nothing back, and only then redraws the sample.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Client.UI.HitList;
using Garletor.MultiTerm.Core.Resources;

namespace Garletor.MultiTerm.Client.Terminology.UI
{
    /// <summary>
    /// Edits hit list settings: which parts of a hit the list shows, and the font and colour of terms,
    /// termbases, fields and translations, with a sample hit drawn as the list would draw it.
    /// </summary>
    public class HitListConfigurator : UserControl
    {
        /// <summary>
        /// Fixed texts of the sample hit; unlike the option labels they are not read from
        /// resources.
        /// </summary>
        private const string SampleTerm = "term";
        private const string SampleTermbase = "termbase";
        private const string SampleField = "field";
        private const string SampleTranslation = "translation";

        /// <summary>
        /// The option controls stacked top down in a fixed-width column that scrolls when they
        /// don't fit.
        /// </summary>
        private readonly FlowLayoutPanel _Options = new FlowLayoutPanel();
        private readonly MultiFontTree _Preview = new MultiFontTree();
        /// <summary>
        /// The object the controls edit: the Settings setter keeps the reference it is given, so
        /// edits here change the caller's settings object.
        /// </summary>
        private IHitListSettings _Settings = new HitListSettings();
        /// <summary>
        /// True only while UpdateOptions sets the check boxes, so that their CheckedChanged
        /// handlers neither write to the settings nor redraw.
        /// </summary>
        private bool _InternalChange;

        public HitListConfigurator()
        {
            _Options.Dock = DockStyle.Left;
            _Options.Width = 240;
            _Options.FlowDirection = FlowDirection.TopDown;
            _Options.WrapContents = false;
            _Options.AutoScroll = true;
            _Preview.Dock = DockStyle.Fill;

            // The read delegate goes into the check box's Tag so that UpdateOptions can find it
            // later; the boxes appear in the order of these calls.
            AddCheckBox("ShowTermbase", s => s.ShowTermbase, (s, v) => s.ShowTermbase = v);
            AddCheckBox("ShowLanguage", s => s.ShowLanguage, (s, v) => s.ShowLanguage = v);
            AddCheckBox("ShowTranslation", s => s.ShowTranslation, (s, v) => s.ShowTranslation = v);
            AddCheckBox("ShowTermFields", s => s.ShowTermFields, (s, v) => s.ShowTermFields = v);
            AddCheckBox("ShowTranslationFields", s => s.ShowTranslationFields, (s, v) => s.ShowTranslationFields = v);
            AddCheckBox("ExpandFields", s => s.ExpandFields, (s, v) => s.ExpandFields = v);
            AddCheckBox("CompactFields", s => s.CompactFields, (s, v) => s.CompactFields = v);
            AddCheckBox("ShowPlusMinus", s => s.ShowPlusMinus, (s, v) => s.ShowPlusMinus = v);
            // Each button opens one dialog that sets a font and its colour together.
            AddFontButton("TermFont", s => s.TermFont, (s, f) => s.TermFont = f, s => s.TermColor, (s, c) => s.TermColor = c);
            AddFontButton("TermbaseFont", s => s.TermbaseFont, (s, f) => s.TermbaseFont = f, s => s.TermbaseColor, (s, c) => s.TermbaseColor = c);
            AddFontButton("FieldFont", s => s.FieldFont, (s, f) => s.FieldFont = f, s => s.FieldColor, (s, c) => s.FieldColor = c);
            AddFontButton("TranslationFont", s => s.TranslationFont, (s, f) => s.TranslationFont = f, s => s.TranslationColor, (s, c) => s.TranslationColor = c);

            // The preview is added before the options panel: docking works from the last control
            // added, so the panel takes its left strip first and the preview fills what is left.
            Controls.Add(_Preview);
            Controls.Add(_Options);
        }

        public IHitListSettings Settings
        {
            get { return _Settings; }
            set
            {
                // A null value gives fresh default settings; the check boxes are refreshed before
                // the sample is drawn from the same object.
                _Settings = value ?? new HitListSettings();
                UpdateOptions();
                UpdatePreview();
            }
        }

        /// <summary>
        /// Draws the sample hit right to left.
        /// </summary>
        public bool IsRightToLeft
        {
            get { return _Preview.RightToLeft == RightToLeft.Yes; }
            set
            {
                _Preview.RightToLeft = value ? RightToLeft.Yes : RightToLeft.No;
                UpdatePreview();
            }
        }

        /// <summary>
        /// Empties the sample (a right-to-left sample is drawn anew after a resize).
        /// </summary>
        public void ClearPreview()
        {
            // Only empties the sample tree; UpdatePreview draws it again.
            _Preview.Clear();
        }

        private void AddCheckBox(string key, Func<IHitListSettings, bool> read, Action<IHitListSettings, bool> write)
        {
            var box = new CheckBox { Text = Label(key), AutoSize = true, Tag = read };
            box.CheckedChanged += (sender, e) =>
            {
                if (!_InternalChange)
                {
                    // The current _Settings is looked up when the box changes, not when it was
                    // made, so a later Settings value is the one edited.
                    write(_Settings, box.Checked);
                    UpdatePreview();
                }
            };
            _Options.Controls.Add(box);
        }

        private void AddFontButton(string key, Func<IHitListSettings, Font> readFont, Action<IHitListSettings, Font> writeFont,
            Func<IHitListSettings, Color> readColor, Action<IHitListSettings, Color> writeColor)
        {
            var button = new Button { Text = Label(key), AutoSize = true };
            button.Click += (sender, e) =>
            {
                // The dialog opens on the current font and colour; the using block disposes of it
                // whatever the outcome.
                using (var dialog = new FontDialog { ShowColor = true, Font = readFont(_Settings), Color = readColor(_Settings) })
                {
                    // On Cancel the settings and the sample stay as they were.
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        writeFont(_Settings, dialog.Font);
                        writeColor(_Settings, dialog.Color);
                        UpdatePreview();
                    }
                }
            };
            _Options.Controls.Add(button);
        }

        private static string Label(string key)
        {
            // For the key "ShowTermbase" the resource "HitListSettings_ShowTermbase" is looked up;
            // if that gives null, the key itself is the label.
            return ResourceLibrary.GetString("HitListSettings_" + key) ?? key;
        }

        private void UpdateOptions()
        {
            _InternalChange = true;
            // Only check boxes whose Tag holds a read delegate are set; the font buttons read the
            // settings when they are clicked.
            foreach (Control control in _Options.Controls)
            {
                var box = control as CheckBox;
                var read = box?.Tag as Func<IHitListSettings, bool>;
                if (read != null)
                {
                    box.Checked = read(_Settings);
                }
            }
            _InternalChange = false;
        }

        /// <summary>
        /// A sample hit as the hit list draws one with these settings.
        /// </summary>
        public void UpdatePreview()
        {
            _Preview.Clear();
            // A single term node; termbase text, a field child and a translation child are added
            // after it as the options ask.
            var node = new TreeNode(SampleTerm) { NodeFont = _Settings.TermFont, ForeColor = _Settings.TermColor };
            _Preview.Nodes.Add(node);
            if (_Settings.ShowTermbase)
            {
                _Preview.AddSeparator(node, " - ", _Settings.TermbaseFont, _Settings.TermbaseColor);
                _Preview.AddAdditionalText(node, SampleTermbase, _Settings.TermbaseFont, _Settings.TermbaseColor);
            }
            if (_Settings.ShowTermFields)
            {
                // The field always goes in as a child node, before the translation, whatever
                // CompactFields or ShowTranslationFields are set to.
                node.Nodes.Add(new TreeNode(SampleField) { NodeFont = _Settings.FieldFont, ForeColor = _Settings.FieldColor });
            }
            if (_Settings.ShowTranslation)
            {
                node.Nodes.Add(new TreeNode(SampleTranslation) { NodeFont = _Settings.TranslationFont, ForeColor = _Settings.TranslationColor });
            }
            if (_Settings.ExpandFields)
            {
                // Expanding comes after the children are added, so it reaches them.
                _Preview.ExpandAll();
            }
            _Preview.ShowPlusMinus = _Settings.ShowPlusMinus;
            // AdjustHeight is called only once the preview's window handle exists, for instance
            // not when Settings is set before the control is shown.
            if (_Preview.IsHandleCreated)
            {
                _Preview.AdjustHeight();
            }
        }
    }
}
