using System;

namespace Garletor.ProjectApi.Reporting
{
	/// <summary>
	/// Class LanguageReportParameter
	/// </summary>
	[Serializable]
	public class LanguageReportParameter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LanguageReportParameter" /> class.
		/// </summary>
		public LanguageReportParameter()
		{
		}

		/// <summary>
		/// The lcid
		/// </summary>
		public int Lcid;
	}
}
