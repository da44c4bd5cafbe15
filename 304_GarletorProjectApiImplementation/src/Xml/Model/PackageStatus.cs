#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum PackageStatus {
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        NotStarted,
        
        /// <remarks/>
        Scheduled,
        
        /// <remarks/>
        InProgress,
        
        /// <remarks/>
        Failed,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        Cancelling,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        ScheduledToCreate,
        
        /// <remarks/>
        Creating,
        
        /// <remarks/>
        CreateFailed,
        
        /// <remarks/>
        Created,
        
        /// <remarks/>
        ScheduledToImport,
        
        /// <remarks/>
        Importing,
        
        /// <remarks/>
        ImportFailed,
        
        /// <remarks/>
        Imported,
    }
}
