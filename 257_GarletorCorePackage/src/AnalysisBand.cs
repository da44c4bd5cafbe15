namespace Garletor.Core.Package {
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// A band of fuzzy match values the analysis counts together.
    /// </summary>
    [System.SerializableAttribute()]
    public class AnalysisBand {
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int MinimumMatchValue { get; set; }
    }
}
