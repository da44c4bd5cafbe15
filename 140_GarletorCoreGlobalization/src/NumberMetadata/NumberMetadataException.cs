namespace Garletor.Core.Globalization.NumberMetadata
{
	/// <summary>
	/// Thrown when number metadata is missing, duplicated or invalid.
	/// </summary>
	public class NumberMetadataException : System.Exception
	{
		public NumberMetadataException(string msg)
			: base(msg)
		{
		}
	}
}
