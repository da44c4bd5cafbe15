namespace Garletor.MultiTerm.Client.TermEditing.mtix.model
{
	/// <summary> 
    /// MtiX Href containing a link, value, after text and before text.
	///
	/// </summary>
	public class Href : Ref
	{		
		/// <summary> 
        /// Retrieves the Link.
		/// </summary>
		/// <summary>Sets the Link.</summary>
		public virtual string Link
		{
			// Plain holder with no validation; any string, including null, is kept as given.
			get
			{
				return this.m_link;
			}
			
			set
			{
				this.m_link = value;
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
		/// These hold the link and its surrounding text; nothing here keeps them in sync with the
		/// XML until a RefContainer passes the Href to its persistance tag.
		/// </summary>
		private string m_link;
		private string m_value;
		private string m_afterText;
		private string m_beforeText;
		
        /// <summary> 
        /// Creates a new Href.
		/// </summary>
		public Href()
		{
		}
	}
}
