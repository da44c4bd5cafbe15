namespace Garletor.TranslationStudio.Plugins.Symbols {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PluginResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PluginResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.Plugins.Symbols.PluginResources", typeof(PluginResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Icon charmap {
            get {
                object obj = ResourceManager.GetObject("charmap", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string InsertCharacterAction_Description {
            get {
                return ResourceManager.GetString("InsertCharacterAction_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterAction_Name {
            get {
                return ResourceManager.GetString("InsertCharacterAction_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction1_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction1_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction1_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction1_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction2_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction2_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction2_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction2_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction3_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction3_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction3_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction3_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction4_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction4_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction4_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction4_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction5_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction5_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction5_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction5_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction6_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction6_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction6_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction6_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction7_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction7_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction7_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction7_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction8_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction8_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction8_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction8_Name", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction9_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction9_Description", resourceCulture);
            }
        }
        
        internal static string InsertCharacterShortcutAction9_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction9_Name", resourceCulture);
            }
        }
        
        internal static string Plugin_Name {
            get {
                return ResourceManager.GetString("Plugin_Name", resourceCulture);
            }
        }
        
        internal static string Symbols {
            get {
                return ResourceManager.GetString("Symbols", resourceCulture);
            }
        }
    }
}
