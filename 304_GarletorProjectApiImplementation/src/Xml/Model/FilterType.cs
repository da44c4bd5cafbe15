#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum FilterType {
        
        /// <remarks/>
        BuiltInWordDoc,
        
        /// <remarks/>
        BuiltInWordRtf,
        
        /// <remarks/>
        BuiltInTaggedRtf,
        
        /// <remarks/>
        BuiltInStaggerFrameMaker,
        
        /// <remarks/>
        BuiltInStaggerInterleaf,
        
        /// <remarks/>
        BuiltInInDesign,
        
        /// <remarks/>
        BuiltInPageMaker,
        
        /// <remarks/>
        BuiltInQuarkXPress,
        
        /// <remarks/>
        BuiltInVentura,
        
        /// <remarks/>
        TagSettingsXml,
        
        /// <remarks/>
        TagSettingsHtml,
        
        /// <remarks/>
        TagSettingsSgml,
        
        /// <remarks/>
        FilterFramework,
        
        /// <remarks/>
        BuiltInItd,
    }
}
