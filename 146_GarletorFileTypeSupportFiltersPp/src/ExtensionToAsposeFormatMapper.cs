using Aspose.Slides.Export;

namespace Garletor.FileTypeSupport.Filters.Ppt
{
	/// <summary>
	/// The PowerPoint Open XML format a PowerPoint 97-2003 file is converted to, and the format it
	/// is written back in, by its extension: presentations, slide shows and templates.
	/// </summary>
	internal class ExtensionToAsposeFormatMapper
	{
		private const string PpsExtension = ".pps";
		private const string PotExtension = ".pot";

		public SaveFormat Map(string extension)
		{
			switch (extension?.ToLowerInvariant())
			{
				case PpsExtension:
					return SaveFormat.Ppsx;
				case PotExtension:
					return SaveFormat.Potx;
				default:
					return SaveFormat.Pptx;
			}
		}

		public SaveFormat MapBack(string extension)
		{
			switch (extension?.ToLowerInvariant())
			{
				case PpsExtension:
					return SaveFormat.Pps;
				case PotExtension:
					return SaveFormat.Pot;
				default:
					return SaveFormat.Ppt;
			}
		}
	}
}
