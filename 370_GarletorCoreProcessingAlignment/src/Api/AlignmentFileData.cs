using System.Collections.Generic;

namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// The documents chosen for an alignment on each side, before they are paired into <see cref="AlignmentFilePair"/>s.
	/// </summary>
	public class AlignmentFileData
	{
		public AlignmentFileData()
		{
			LeftFilePaths = new List<string>();
			RightFilePaths = new List<string>();
		}

		public List<string> LeftFilePaths { get; }

		public List<string> RightFilePaths { get; }
	}
}
