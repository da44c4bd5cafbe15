namespace Garletor.Core.Processing.Alignment.Api
{
	/// <summary>
	/// A source (left) document and its translation (right), to be aligned together.
	/// </summary>
	public class AlignmentFilePair
	{
		public AlignmentFilePair()
		{
		}

		public AlignmentFilePair(string leftFilePath, string rightFilePath)
		{
			LeftFilePath = leftFilePath;
			RightFilePath = rightFilePath;
		}

		public string LeftFilePath { get; set; }

		public string RightFilePath { get; set; }
	}
}
