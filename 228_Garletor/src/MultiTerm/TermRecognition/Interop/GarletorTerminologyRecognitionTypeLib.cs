namespace Garletor.MultiTerm.TermRecognition.Interop {
    /// <summary>
    /// Interface ITerm 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8F774322-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITerm {
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Return Type: int
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Index {
            // Getter attributes mirror the property's DispId 1, and InternalCall means the runtime
            // supplies the body through the COM interface, so no managed implementation exists.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// 
        /// Dispatch identifier getter method.
        /// Return Type: string
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        string Form {
            // The BSTR return marshaling turns the native string into a managed string; this holds
            // the term form as reported by the recognition engine.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Return Type: string
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        string Termbase {
            // Termbase here is a BSTR name, not the Termbase interface used in the glossary type
            // library, so it can be compared only as text.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Interface ITerms 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("8F774323-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITerms : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch identifier method.
        /// Return Type: IEnumerator
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Interface ITip 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8F774319-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITip {
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:, with defaults for optional arguments
        ///  In :[in,optional] Descriptor: VT_BSTR:
        /// Default value:
        ///  Descriptor = 
        ///  In :[in,optional] Interactive: VT_BOOL:
        /// Default value:
        ///  Interactive = true
        ///  In :[in,optional] hWnd: VT_I4:
        /// Default value:
        ///  hWnd = 0
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Connect(
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue("")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Descriptor, 
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(true)] bool Interactive, 
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(0)] int hWnd);
        
        /// <summary>
        /// Dispatch identifier method.
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Disconnect();
        
        /// <summary>
        /// Dispatch identifier method.
        /// Return Type: ITipIndices
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ITipIndices GetIndices();
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] IndexName: VT_BSTR
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveSourceIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndexName);
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] IndexName: VT_BSTR
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetActiveTargetIndex([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string IndexName);
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] Sentence: VT_BSTR
        ///  In :[in] MaxHits: VT_I2
        /// Return Type: ITerms
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ITerms FindTerms(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Sentence, 
                    [System.Runtime.InteropServices.In()] short MaxHits);
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:, with defaults for optional arguments
        ///  In :[in] Term: VT_BSTR
        ///  In :[in,optional] MaxHits: VT_I4:
        /// Default value:
        ///  MaxHits = 30
        /// Return Type: ITipItems
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ITipItems LookupFromLastTre(
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Term, 
                [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Optional()] [System.Runtime.InteropServices.DefaultParameterValue(30)] int MaxHits);
    }
    
    /// <summary>
    /// Interface ITipIndex 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8F774324-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITipIndex {
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Return Type: string
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        string Name {
            // The index name is the value to pass to SetActiveSourceIndex or SetActiveTargetIndex,
            // so it must be read back unchanged from this getter.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Return Type: int
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        int Locale {
            // Locale is returned as a plain int with no marshaling attribute, so it arrives as the
            // native 32-bit value without conversion.
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Interface ITipIndices 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Reflection.DefaultMemberAttribute("Item")]
    [System.Runtime.InteropServices.GuidAttribute("8F774325-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITipIndices : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch identifier method.
        /// Return Type: IEnumerator
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(global::System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new System.Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// Interface ITipItem 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8F774320-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITipItem {
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// 
        /// Dispatch identifier getter method.
        /// Return Type: string
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        string Descriptor {
            // Descriptor comes back as a BSTR; on Connect, the same kind of descriptor string
            // selects which termbase the ITip attaches to.
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// 
        /// Dispatch identifier getter method.
        /// Return Type: int
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        int Id {
            // Id shares DispId 5 with its getter and returns a plain int, so a changed DispId
            // would make late-bound callers read a different member.
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Interface ITipItems 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("8F774321-F2A6-4958-A513-D4ABF13C0D4B")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITipItems : System.Collections.IEnumerable {
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Arguments:
        ///  In :[in] Index: VT_VARIANT
        /// Return Type: ITipItem
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(0)]
        ITipItem this[[System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index] {
            // As on ITermbases, DispId 0 marks the default indexer, whose VARIANT index is passed
            // through as an object; the returned ITipItem is an interface pointer.
            [System.Runtime.InteropServices.DispIdAttribute(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Dispatch identifier getter method.
        /// Return Type: int
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        int Count {
            // Count is the number of items held in the collection; the LookupFromLastTre call that
            // returns it defaults MaxHits to 30.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// Interface ITre 
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("5DC17C45-06C5-4B5E-B996-BB33B8E1F345")]
    [System.Runtime.InteropServices.TypeIdentifierAttribute()]
    public interface ITre {
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] Input: VT_BSTR
        ///  In :[in] MaxHits: VT_I2
        /// Return Type: TreMatches
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        TreMatches FindTerms(
                    [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Input, 
                    [System.Runtime.InteropServices.In()] short MaxHits);
        
        /// <summary>
        /// Dispatch identifier method.
        /// Arguments:
        ///  In :[in] Tip: VT_DISPATCH
        ///</summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetTip([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ITip Tip);
    }
}
