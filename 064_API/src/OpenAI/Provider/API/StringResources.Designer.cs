namespace OpenAI.Provider.API {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("OpenAI.Provider.API.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the placeholder a prompt writes for the source language.
        /// </summary>
        internal static string Parameter_SourceLanguage {
            get {
                return ResourceManager.GetString("Parameter_SourceLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the placeholder a prompt writes for the target language.
        /// </summary>
        internal static string Parameter_TargetLanguage {
            get {
                return ResourceManager.GetString("Parameter_TargetLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the prompt that tests a connection.
        /// </summary>
        internal static string PromptText_SayThisIsATest {
            get {
                return ResourceManager.GetString("PromptText_SayThisIsATest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the answer expected to the test prompt.
        /// </summary>
        internal static string PromptText_SayThisIsATestResponse {
            get {
                return ResourceManager.GetString("PromptText_SayThisIsATestResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the general part of the default system prompt.
        /// </summary>
        internal static string Prompt_Optimized_General {
            get {
                return ResourceManager.GetString("Prompt_Optimized_General", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: how the default system prompt describes the request.
        /// </summary>
        internal static string Prompt_Optimized_Structure {
            get {
                return ResourceManager.GetString("Prompt_Optimized_Structure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the answer's JSON form the default system prompt asks for.
        /// </summary>
        internal static string Prompt_Optimized_JSON {
            get {
                return ResourceManager.GetString("Prompt_Optimized_JSON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the heading of the default system prompt's guidelines.
        /// </summary>
        internal static string Prompt_Optimized_Guidelines {
            get {
                return ResourceManager.GetString("Prompt_Optimized_Guidelines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the default system prompt's guideline on the source text.
        /// </summary>
        internal static string Prompt_Optimized_Determine {
            get {
                return ResourceManager.GetString("Prompt_Optimized_Determine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the default system prompt's guideline on tags.
        /// </summary>
        internal static string Prompt_Optimized_RespectXML {
            get {
                return ResourceManager.GetString("Prompt_Optimized_RespectXML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the default system prompt's guideline on locked content.
        /// </summary>
        internal static string Prompt_Optimized_Locked {
            get {
                return ResourceManager.GetString("Prompt_Optimized_Locked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the default system prompt's guideline on terms.
        /// </summary>
        internal static string Prompt_Optimized_Terms {
            get {
                return ResourceManager.GetString("Prompt_Optimized_Terms", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the default system prompt's guideline on the answer's JSON.
        /// </summary>
        internal static string Prompt_Optimized_RespectJSON {
            get {
                return ResourceManager.GetString("Prompt_Optimized_RespectJSON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string: the default system prompt's guideline on comments.
        /// </summary>
        internal static string Prompt_Optimized_Comment {
            get {
                return ResourceManager.GetString("Prompt_Optimized_Comment", resourceCulture);
            }
        }
    }
}
