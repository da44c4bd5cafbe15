/*
 * Gives typed access to localized strings: each public static property looks up one fixed key in
 * the StringResources resource set embedded in this assembly. All lookups share one lazily created
 * ResourceManager and one static culture, so a culture set by any caller applies to every
 * following read. Unlike PluginResources, the class and its members are public, so other
 * assemblies can read these strings and replace the culture. The two classes read separate
 * resource sets, even where the same key name, such as CommonSettings_Description, appears in
 * both.
 */
namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI {
    /// <summary>
    /// A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class StringResources {
        
        /// <summary>
        /// Null until the ResourceManager getter first runs; afterwards every property read reuses
        /// this one instance.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Stays null unless Culture is assigned. With null, each GetString call resolves strings
        /// for the current thread's UI culture, so different threads can receive different
        /// languages.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// Internal, so code outside this assembly cannot create instances; none are needed, since
        /// every member is static.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        /// Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creation waits until the first lookup, so merely referencing the class loads no
                // resources.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The two literals form one base name, which must equal the embedded
                    // resource's manifest name. If no resources are found for it in any culture,
                    // the first GetString throws MissingManifestResourceException instead of
                    // returning a string.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.Word2003.WinUI.StringResource" +
                            "s", typeof(StringResources).Assembly);
                    // Kept in the static field, so every later call skips construction.
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        /// Overrides the current thread's CurrentUICulture property for all
        /// resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // A value set here applies to every property of this class, including reads made from
            // other assemblies, until it is set back to null.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each getter performs a new lookup. A caller that shows the same text many times gets a
        /// fresh string from the manager on each read.
        /// </summary>
        public static string Alwaysprocesshyperlinks {
            get {
                return ResourceManager.GetString("Alwaysprocesshyperlinks", resourceCulture);
            }
        }
        
        /// <summary>
        /// The string passed to GetString decides which entry is read, not the property name.
        /// Renaming one without the other changes which entry is read, or leaves the property
        /// pointing at a key the .resx file no longer has.
        /// </summary>
        public static string ASIAN_AND_COMPLEX_SCRIPT_FONTS {
            get {
                return ResourceManager.GetString("ASIAN_AND_COMPLEX_SCRIPT_FONTS", resourceCulture);
            }
        }
        
        public static string BRDescription {
            get {
                return ResourceManager.GetString("BRDescription", resourceCulture);
            }
        }
        
        public static string BRName {
            get {
                return ResourceManager.GetString("BRName", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys that share a prefix, such as CMT_, are independent entries; ResourceManager gives
        /// the prefix no meaning.
        /// </summary>
        public static string CMT_AddLang {
            get {
                return ResourceManager.GetString("CMT_AddLang", resourceCulture);
            }
        }
        
        public static string CMT_NewSource {
            get {
                return ResourceManager.GetString("CMT_NewSource", resourceCulture);
            }
        }
        
        public static string CMT_NewTarget {
            get {
                return ResourceManager.GetString("CMT_NewTarget", resourceCulture);
            }
        }
        
        public static string CMT_Remove {
            get {
                return ResourceManager.GetString("CMT_Remove", resourceCulture);
            }
        }
        
        public static string Common_Settings {
            get {
                return ResourceManager.GetString("Common_Settings", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reads this class's own resource set, so the result may differ from
        /// PluginResources.CommonSettings_Description, which reads the same key under a different
        /// base name.
        /// </summary>
        public static string CommonSettings_Description {
            get {
                return ResourceManager.GetString("CommonSettings_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// When the key is absent, the result is null rather than an exception, so any caller that
        /// displays or concatenates this value receives null.
        /// </summary>
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string DISPLAY_FORMATTING_AND_FONT_MAPPING {
            get {
                return ResourceManager.GetString("DISPLAY_FORMATTING_AND_FONT_MAPPING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Matching is case-sensitive because IgnoreCase on the shared manager stays at its
        /// default; the key must match its entry exactly.
        /// </summary>
        public static string EM_InlineExists {
            get {
                return ResourceManager.GetString("EM_InlineExists", resourceCulture);
            }
        }
        
        public static string EM_StructureExists {
            get {
                return ResourceManager.GetString("EM_StructureExists", resourceCulture);
            }
        }
        
        /// <summary>
        /// Error and T_Error are two separate keys, and reading one never returns the other's text.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string Error_NonTransTextEnd {
            get {
                return ResourceManager.GetString("Error_NonTransTextEnd", resourceCulture);
            }
        }
        
        public static string Error_NonTransTextStart {
            get {
                return ResourceManager.GetString("Error_NonTransTextStart", resourceCulture);
            }
        }
        
        public static string Extractonlyhyperlinkstext {
            get {
                return ResourceManager.GetString("Extractonlyhyperlinkstext", resourceCulture);
            }
        }
        
        public static string FONT_ADAPTATION {
            get {
                return ResourceManager.GetString("FONT_ADAPTATION", resourceCulture);
            }
        }
        
        public static string Font_Mapping {
            get {
                return ResourceManager.GetString("Font_Mapping", resourceCulture);
            }
        }
        
        public static string Font_Mapping_Description {
            get {
                return ResourceManager.GetString("Font_Mapping_Description", resourceCulture);
            }
        }
        
        public static string Neverprocesshyperlinks {
            get {
                return ResourceManager.GetString("Neverprocesshyperlinks", resourceCulture);
            }
        }
        
        public static string NON_ACCEPTED_OR_REJECTED_CHANGES {
            get {
                return ResourceManager.GetString("NON_ACCEPTED_OR_REJECTED_CHANGES", resourceCulture);
            }
        }
        
        /// <summary>
        /// These keys use underscores, for example NonTranslatable_Footnotes, whereas
        /// PluginResources uses NonTranslatableFootnotes_Name; they are distinct keys in distinct
        /// resource sets.
        /// </summary>
        public static string NonTranslatable_Footnotes {
            get {
                return ResourceManager.GetString("NonTranslatable_Footnotes", resourceCulture);
            }
        }
        
        public static string NonTranslatable_Footnotes_Description {
            get {
                return ResourceManager.GetString("NonTranslatable_Footnotes_Description", resourceCulture);
            }
        }
        
        public static string NonTranslatable_Styles {
            get {
                return ResourceManager.GetString("NonTranslatable_Styles", resourceCulture);
            }
        }
        
        public static string NonTranslatable_Styles_Description {
            get {
                return ResourceManager.GetString("NonTranslatable_Styles_Description", resourceCulture);
            }
        }
        
        public static string NonTranslatable_Text {
            get {
                return ResourceManager.GetString("NonTranslatable_Text", resourceCulture);
            }
        }
        
        public static string NonTranslatable_Text_Description {
            get {
                return ResourceManager.GetString("NonTranslatable_Text_Description", resourceCulture);
            }
        }
        
        public static string Order_Of_Text_Boxes {
            get {
                return ResourceManager.GetString("Order_Of_Text_Boxes", resourceCulture);
            }
        }
        
        public static string Order_Of_Text_Boxes_Description {
            get {
                return ResourceManager.GetString("Order_Of_Text_Boxes_Description", resourceCulture);
            }
        }
        
        public static string QuickInsert {
            get {
                return ResourceManager.GetString("QuickInsert", resourceCulture);
            }
        }
        
        public static string QuickInsertPage_Description {
            get {
                return ResourceManager.GetString("QuickInsertPage_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// When Culture names a culture whose satellite resources lack this entry, the lookup falls
        /// back through the parent cultures to the neutral resources in this assembly.
        /// </summary>
        public static string RTF_Files {
            get {
                return ResourceManager.GetString("RTF_Files", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter, this one passes resourceCulture explicitly, so a culture set through
        /// Culture takes precedence over the thread's UI culture.
        /// </summary>
        public static string SelectAtLeastOneLangItem {
            get {
                return ResourceManager.GetString("SelectAtLeastOneLangItem", resourceCulture);
            }
        }
        
        public static string SelectAtLeastOneSourceOneTarget {
            get {
                return ResourceManager.GetString("SelectAtLeastOneSourceOneTarget", resourceCulture);
            }
        }
        
        public static string SOFT_RETURNS {
            get {
                return ResourceManager.GetString("SOFT_RETURNS", resourceCulture);
            }
        }
        
        public static string T_Error {
            get {
                return ResourceManager.GetString("T_Error", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four reading-order entries here are separate keys. Nothing in this class ties them
        /// to an enumeration or an index, so any mapping between them and an ordering belongs to
        /// the caller.
        /// </summary>
        public static string TopLeftBottomRightByCol {
            get {
                return ResourceManager.GetString("TopLeftBottomRightByCol", resourceCulture);
            }
        }
        
        public static string TopLeftBottomRightByRow {
            get {
                return ResourceManager.GetString("TopLeftBottomRightByRow", resourceCulture);
            }
        }
        
        public static string TopRightBottomLeftByCol {
            get {
                return ResourceManager.GetString("TopRightBottomLeftByCol", resourceCulture);
            }
        }
        
        public static string TopRightBottomLeftByRow {
            get {
                return ResourceManager.GetString("TopRightBottomLeftByRow", resourceCulture);
            }
        }
        
        /// <summary>
        /// The view-mode and zoom-mode entries are plain strings. Turning a chosen text back into a
        /// mode is left to whoever reads them.
        /// </summary>
        public static string ViewModeNormal {
            get {
                return ResourceManager.GetString("ViewModeNormal", resourceCulture);
            }
        }
        
        public static string ViewModeOutline {
            get {
                return ResourceManager.GetString("ViewModeOutline", resourceCulture);
            }
        }
        
        public static string ViewModePrint {
            get {
                return ResourceManager.GetString("ViewModePrint", resourceCulture);
            }
        }
        
        /// <summary>
        /// Digits inside key names are part of the literal key; this class never parses them or
        /// uses them as numbers.
        /// </summary>
        public static string ZoomMode100Percent {
            get {
                return ResourceManager.GetString("ZoomMode100Percent", resourceCulture);
            }
        }
        
        public static string ZoomMode25Percent {
            get {
                return ResourceManager.GetString("ZoomMode25Percent", resourceCulture);
            }
        }
        
        public static string ZoomMode50Percent {
            get {
                return ResourceManager.GetString("ZoomMode50Percent", resourceCulture);
            }
        }
        
        public static string ZoomMode75Percent {
            get {
                return ResourceManager.GetString("ZoomMode75Percent", resourceCulture);
            }
        }
        
        public static string ZoomModeFitToPage {
            get {
                return ResourceManager.GetString("ZoomModeFitToPage", resourceCulture);
            }
        }
        
        /// <summary>
        /// The last lookup follows the same path as all the others: shared manager, shared culture,
        /// and null when the entry is absent.
        /// </summary>
        public static string ZoomModeFitToWidth {
            get {
                return ResourceManager.GetString("ZoomModeFitToWidth", resourceCulture);
            }
        }
    }
}
