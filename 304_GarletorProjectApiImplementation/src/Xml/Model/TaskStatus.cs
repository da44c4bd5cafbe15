#pragma warning disable 1591

namespace Garletor.ProjectApi.Implementation.Xml {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.42")]
    [System.SerializableAttribute()]
    public enum TaskStatus {
        
        /// <remarks/>
        Invalid,
        
        /// <remarks/>
        Created,
        
        /// <remarks/>
        Assigned,
        
        /// <remarks/>
        Started,
        
        /// <remarks/>
        Rejected,
        
        /// <remarks/>
        Completed,
        
        /// <remarks/>
        PartiallyCompleted,
        
        /// <remarks/>
        Failed,
        
        /// <remarks/>
        Cancelling,
        
        /// <remarks/>
        Cancelled,
        
        /// <remarks/>
        Skipped,
        
        /// <remarks/>
        CancellingRollback,
        Accepted,
        ReadyForRelease,
        InProgress,
        CompletedWithErrors,
        VoidTask,
    }
}
