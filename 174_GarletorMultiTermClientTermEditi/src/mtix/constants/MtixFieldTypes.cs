namespace Garletor.MultiTerm.Client.TermEditing.mtix.constants
{
	/// <summary>
	/// <p>Title: Constants</p>
	/// <p>Description:  Constant values used in multiple locations</p>
	/// </summary>
	public class MtixFieldTypes 
	{
		/// <summary>
		/// Type names as written in the field definitions; the number type uses the XML data type
		/// name ui4.
		/// </summary>
		public const string NUMBER = "ui4";
		public const string STRING = "string";
		public const string FILE = "file";
		public const string BOOLEAN = "boolean";
		public const string DATE = "date";
		public const string ENUMERATION = "enumeration";
	}
}
