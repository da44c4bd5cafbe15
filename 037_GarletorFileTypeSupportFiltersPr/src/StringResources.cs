/*
 * Gives typed, read-only access to localized strings stored in the assembly's embedded resource
 * set. Each string property asks the shared ResourceManager for one fixed key, using the culture
 * held in the Culture property. The manager is created on the first string lookup, or on the first
 * direct read of ResourceManager, and is then reused. Setting Culture before a lookup changes
 * which localized variant later lookups return.
 */
namespace Garletor.FileTypeSupport.Filters.Processors
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Reflection;
    using System.Resources;

    /// <summary>
    /// The attributes keep the debugger from stepping into these accessors and mark the class as
    /// tool-generated, so changes here are lost if it is regenerated from the resource file.
    /// </summary>
    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class StringResources
    {
        /// <summary>
        /// Stays null until Culture is set; a null culture makes ResourceManager.GetString fall
        /// back to the current thread's UI culture.
        /// </summary>
        private static CultureInfo resourceCulture;
        /// <summary>
        /// Created lazily by the ResourceManager property and shared by every string accessor.
        /// </summary>
        private static ResourceManager resourceMan;

        /// <summary>
        /// All members are static, so an instance carries no state of its own.
        /// </summary>
        internal StringResources()
        {
        }

        /// <summary>
        /// Applies to all later lookups process-wide, since the backing field is static.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Every accessor below works the same way, passing its key and resourceCulture to
        /// GetString. A key not found in the chosen culture or its fallbacks yields null, not an
        /// exception.
        /// </summary>
        internal static string AddInlineRuleDlgTitle_Add
        {
            get
            {
                return ResourceManager.GetString("AddInlineRuleDlgTitle_Add", resourceCulture);
            }
        }

        internal static string AddInlineRuleDlgTitle_Edit
        {
            get
            {
                return ResourceManager.GetString("AddInlineRuleDlgTitle_Edit", resourceCulture);
            }
        }

        internal static string AddItem_Error
        {
            get
            {
                return ResourceManager.GetString("AddItem_Error", resourceCulture);
            }
        }

        internal static string EmbeddedBilingualProcessor
        {
            get
            {
                return ResourceManager.GetString("EmbeddedBilingualProcessor", resourceCulture);
            }
        }

        internal static string EmbeddedProcessor_Description
        {
            get
            {
                return ResourceManager.GetString("EmbeddedProcessor_Description", resourceCulture);
            }
        }

        internal static string EmbeddedProcessor_Name
        {
            get
            {
                return ResourceManager.GetString("EmbeddedProcessor_Name", resourceCulture);
            }
        }

        internal static string EmojisWereRemovedWarning
        {
            get
            {
                return ResourceManager.GetString("EmojisWereRemovedWarning", resourceCulture);
            }
        }

        internal static string Error_FileAccess
        {
            get
            {
                return ResourceManager.GetString("Error_FileAccess", resourceCulture);
            }
        }

        internal static string Error_IncorrectRX
        {
            get
            {
                return ResourceManager.GetString("Error_IncorrectRX", resourceCulture);
            }
        }

        internal static string Error_InlineTagCompleteBoth
        {
            get
            {
                return ResourceManager.GetString("Error_InlineTagCompleteBoth", resourceCulture);
            }
        }

        internal static string Error_InlineTagCompleteOpen
        {
            get
            {
                return ResourceManager.GetString("Error_InlineTagCompleteOpen", resourceCulture);
            }
        }

        internal static string Error_IntTagProcessing
        {
            get
            {
                return ResourceManager.GetString("Error_IntTagProcessing", resourceCulture);
            }
        }

        /// <summary>
        /// The key string has to match the resource entry name exactly, so renaming a property must
        /// leave its key unchanged.
        /// </summary>
        internal static string Error_IntTagProcessing_MatchingStartLine
        {
            get
            {
                return ResourceManager.GetString("Error_IntTagProcessing_MatchingStartLine", resourceCulture);
            }
        }

        internal static string Error_IntTagWriting
        {
            get
            {
                return ResourceManager.GetString("Error_IntTagWriting", resourceCulture);
            }
        }

        internal static string Error_OpenTagProcessing
        {
            get
            {
                return ResourceManager.GetString("Error_OpenTagProcessing", resourceCulture);
            }
        }

        internal static string Msg_LBHandling
        {
            get
            {
                return ResourceManager.GetString("Msg_LBHandling", resourceCulture);
            }
        }

        internal static string TagTypePair
        {
            get
            {
                return ResourceManager.GetString("TagTypePair", resourceCulture);
            }
        }

        internal static string TagTypePlaceholder
        {
            get
            {
                return ResourceManager.GetString("TagTypePlaceholder", resourceCulture);
            }
        }

        /// <summary>
        /// The key keeps the spelling "Tiltle", and the resource entry must use that same spelling
        /// for the lookup to find it.
        /// </summary>
        internal static string Tiltle_Warning
        {
            get
            {
                return ResourceManager.GetString("Tiltle_Warning", resourceCulture);
            }
        }

        internal static string Title_Error
        {
            get
            {
                return ResourceManager.GetString("Title_Error", resourceCulture);
            }
        }

        internal static string Translatable_NotTranslate
        {
            get
            {
                return ResourceManager.GetString("Translatable_NotTranslate", resourceCulture);
            }
        }

        internal static string Translatable_Translate
        {
            get
            {
                return ResourceManager.GetString("Translatable_Translate", resourceCulture);
            }
        }

        /// <summary>
        /// The string accessors use this property instead of the field, which ensures the manager
        /// exists before the first lookup.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                // The null check has no lock, so concurrent first calls may each build a manager;
                // the field then holds whichever one was assigned last.
                if (resourceMan == null)
                {
                    // The base name is the namespace plus the class name, which is the name of the
                    // embedded .resources stream in this class's own assembly; satellite
                    // assemblies for other cultures are found relative to it.
                    ResourceManager manager = new ResourceManager("Garletor.FileTypeSupport.Filters.Processors.StringResources", typeof(StringResources).Assembly);
                    resourceMan = manager;
                }
                // After the first call this returns the same cached instance every time.
                return resourceMan;
            }
        }
    }
}
