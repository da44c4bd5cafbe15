/*
 * Turns XML entity references into placeholder text before the content is parsed, with the rules
 * set by the reader's entity settings. SetReplaceInfo rebuilds the list of pattern and replacement
 * pairs and hands it to the inherited ReplaceInfo. Both InitializeSettings and the settings
 * property setter call it. The content-cycle callbacks are empty, so all behaviour comes from the
 * settings step.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi;
using NativeApi = Garletor.FileTypeSupport.Framework.NativeApi;
using IntegrationApi = Garletor.FileTypeSupport.Framework.IntegrationApi;
using BilingualApi = Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;


namespace Garletor.FileTypeSupport.Native.Xml
{
    public class XmlFilePreTweaker : RegExFilePreTweaker, NativeApi.INativeContentCycleAware, IntegrationApi.ISettingsAware
    {
        /// <summary>
        /// Holds default entity settings until InitializeSettings fills them in. No rules are built
        /// at construction.
        /// </summary>
        Garletor.FileTypeSupport.Filters.Common.Settings.DefaultReaderXmlEntitySettings _DefaultReaderXmlEntitySettings = new Garletor.FileTypeSupport.Filters.Common.Settings.DefaultReaderXmlEntitySettings();

        private Garletor.FileTypeSupport.Filters.Common.Settings.DefaultReaderXmlEntitySettings DefaultReaderXmlEntitySettings
        {
            get { return _DefaultReaderXmlEntitySettings; }
            // Swapping in a new settings object at once rebuilds the replacement rules, so they
            // never lag behind the settings.
            set 
            { 
                _DefaultReaderXmlEntitySettings = value;
                SetReplaceInfo();
            }
        }  

        /// <summary>
        /// Starts from an empty list each time, so calling it again replaces the earlier rules
        /// instead of adding to them.
        /// </summary>
        protected void SetReplaceInfo()
        {
            List<Garletor.FileTypeSupport.Framework.Pair<string, string>> replaceList = new List<Garletor.FileTypeSupport.Framework.Pair<string, string>>();

            
            // Group 2 captures everything between "&#" and ";", so "&#65;" becomes
            // "[[SDLENTITYREF[#65]]]" and hex forms such as "&#x41;" keep their "x".
            if (_DefaultReaderXmlEntitySettings.NumericEntitiesToPlaceholders)
                replaceList.Add(new Framework.Pair<string, string>(@"(&#)([^;]+)(;)", @"[[SDLENTITYREF[#$2]]]"));

            //check if we need to convert named entities into placeholders
            Garletor.FileTypeSupport.Filters.Common.Settings.EntitySet entitySet = _DefaultReaderXmlEntitySettings.EntitySettings.EntitySets["DefaultXMLEntitySet"];
            // With no entity set, only the numeric rule (if enabled) is kept.
            if (entitySet!=null)
            {
                foreach (Garletor.FileTypeSupport.Filters.Common.Settings.EntityMapping entityMapping in entitySet.Mappings)
                {
                    // An inactive mapping means the entity is not resolved, so it is kept as a
                    // placeholder. Active mappings add nothing.
                    if (!entityMapping.Active)
                    {
                                  
                        switch (entityMapping.Name)
                        {
                            case "lt":                         
                                replaceList.Add(new Framework.Pair<string, string>(@"&lt;", @"[[SDLENTITYREF[lt]]]"));
                                break;
                            case "gt":                            
                                replaceList.Add(new Framework.Pair<string, string>(@"&gt;", @"[[SDLENTITYREF[gt]]]"));
                                break;
                            case "quot":                            
                                replaceList.Add(new Framework.Pair<string, string>(@"&quot;", @"[[SDLENTITYREF[quot]]]"));
                                break;
                            case "apos":                            
                                replaceList.Add(new Framework.Pair<string, string>(@"&apos;", @"[[SDLENTITYREF[apos]]]"));
                                break;
                            case "amp":
                                replaceList.Add(new Framework.Pair<string, string>(@"&amp;", @"[[SDLENTITYREF[amp]]]"));
                                break;
                            // Names other than the five predefined XML entities get no rule, even
                            // when inactive.
                            default:                               
                                break;
                        }
                    }
                }
            }
            // Rules stay in build order: the numeric rule first, then named entities in mapping
            // order.
            ReplaceInfo = replaceList;
        }

        public void EndOfInput()
        {
            //not used
        }

        public void SetFileProperties(BilingualApi.IFileProperties properties)
        {
            //not used
        }

        public void StartOfInput()
        {
            //not used
        }

        /// <summary>
        /// If the bundle has no group for this configuration, the current settings and rules are
        /// left untouched.
        /// </summary>
        public void InitializeSettings(ISettingsBundle settingsBundle, string configurationId)
        {
            if (!settingsBundle.ContainsSettingsGroup(configurationId))
            {
                return;
            }
            _DefaultReaderXmlEntitySettings.PopulateFromSettingsBundle(settingsBundle, configurationId);
            SetReplaceInfo();
        }
    }
}
