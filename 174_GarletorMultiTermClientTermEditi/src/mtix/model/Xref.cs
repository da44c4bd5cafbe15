namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	/// <summary> 
    /// GARLETOR MultiDictionary Server cross reference definition. 
	///
	/// </summary>
	public class Xref : Ref
	{
		
		/// <summary> 
        /// Retrieves the Index.
		/// </summary>
		/// <summary>Sets the Index.</summary>
		public virtual string Index
		{
			// Any string, including null, is stored as given.
			get
			{
				return this.m_index;
			}
			
			set
			{
				this.m_index = value;
			}
			
		}
		/// <summary> 
        /// Retrieves the Term.
		/// </summary>
		/// <summary>Sets the Term.</summary>
		public virtual string Term
		{
			get
			{
				return this.m_term;
			}
			
			set
			{
				this.m_term = value;
			}
			
		}
		/// <summary> 
        /// Retrieves the Value.
		/// </summary>
		/// <summary>Sets the Value.</summary>
		public virtual string Value
		{
			get
			{
				return this.m_value;
			}
			
			set
			{
				this.m_value = value;
			}
			
		}
		/// <summary> 
        /// Retrieves the AfterText.
		/// </summary>
		/// <summary>Sets the AfterText.</summary>
		public virtual string AfterText
		{
			get
			{
				return this.m_afterText;
			}
			
			set
			{
				this.m_afterText = value;
			}
			
		}
		/// <summary> 
        /// Retrieves the BeforeText.
		/// </summary>
		/// <summary>Sets the BeforeText.</summary>
		public virtual string BeforeText
		{
			get
			{
				return this.m_beforeText;
			}
			
			set
			{
				this.m_beforeText = value;
			}
			
		}
		/// <summary>
		/// Plain holders with no validation; a cross reference names its target index and term
		/// alongside the shown value and surrounding text.
		/// </summary>
		private string m_index;
		private string m_term;
		private string m_value;
		private string m_afterText;
		private string m_beforeText;
		
        /// <summary> 
        /// Creates a new Xref.
		/// </summary>
		public Xref()
		{
		}
	}
}
