using System;

namespace Garletor.Desktop.Platform
{

	
	/// <summary>
	/// A licensed version attribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class LicensedVersionAttribute : Attribute
	{
		#region Constructors
		/// <summary>
		/// A licensed version attribute.
		/// </summary>
		/// <param name="version"></param>
		public LicensedVersionAttribute(int version) : base()
		{
			// Stored as given; no range is checked.
			Version = version;
		}
		#endregion Constructors

		#region Public interface
		/// <summary>
		/// A property to provide access to the version value.
		/// </summary>
		public int Version { get; private set; }
		#endregion Public interface
	}
}
