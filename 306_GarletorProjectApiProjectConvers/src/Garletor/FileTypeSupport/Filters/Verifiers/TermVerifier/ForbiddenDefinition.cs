/*
 * Holds a picklist value and picklist name pair that can be set after construction; Clone returns
 * a new instance carrying the same two strings.
 */
namespace Garletor.FileTypeSupport.Filters.Verifiers.TermVerifier
{
	public class ForbiddenDefinition
	{
		private string _picklistName;
		private string _picklistValue;

		public ForbiddenDefinition()
		{
		}

		/// <summary>
		/// Argument order is value then name, as Clone and the term verifier converter pass them.
		/// </summary>
		public ForbiddenDefinition(string picklistValue, string picklistName)
		{
			_picklistValue = picklistValue;
			_picklistName = picklistName;
		}

		public ForbiddenDefinition Clone()
		{
			return new ForbiddenDefinition(_picklistValue, _picklistName);
		}

		public string PicklistValue
		{
			get { return _picklistValue; }
			set { _picklistValue = value; }
		}

		public string PicklistName
		{
			get { return _picklistName; }
			set { _picklistName = value; }
		}
	}
}
