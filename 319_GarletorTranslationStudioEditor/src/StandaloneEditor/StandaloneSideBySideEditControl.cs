/*
 * Hosts the side-by-side editing control outside the studio shell. It passes the per-language
 * fonts and editor preferences straight to the shared base control, then runs the designer setup.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;

namespace Garletor.TranslationStudio.Editor.StandaloneEditor
{
    /// <summary>
    /// Standalone editor for use outside of Studio.
    /// </summary>
    public partial class StandaloneSideBySideEditControl : SideBySideEditControlBase
    {
        public StandaloneSideBySideEditControl(Dictionary<string, FontName> languageFonts, IEditorPreferences editorPreferences)
            : base(languageFonts, editorPreferences)
        {
            InitializeComponent();
        }
    }
}
