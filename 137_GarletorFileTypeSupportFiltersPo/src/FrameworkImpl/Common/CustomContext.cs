using System.Drawing;
using static Garletor.FileTypeSupport.Framework.Core.Utilities.NativeApi.StandardContextTypes;

namespace Garletor.FileTypeSupport.Filters.PowerPoint.FrameworkImpl.Common
{
	/// <summary>
	/// <see cref="CustomContext"/> indicates custom context info.
	/// </summary>
	public class CustomContext : ContextData
	{
		#region Constructors
		/// <summary>
		/// Instantiates a new instance of the 
		/// <see cref="CustomContext"/> class.
		/// </summary>
		public CustomContext(
			string name,
			string code,
			string description,
			Color color) : base(name, code, description, color)
		{
		}
		#endregion
	}
}
