using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Class ReportDefinition
	/// </summary>
	[Serializable]
	public class ReportDefinition
	{
		/// <summary>
		/// Parameterless constructor kept public so the serializer can create instances; fields
		/// stay public.
		/// </summary>
		public ReportDefinition()
		{
		}

		/// <summary>
		/// The URI
		/// </summary>
		public string Uri;
		/// <summary>
		/// The data
		/// </summary>
		public byte[] Data;
	}
}
