/*
 * Finds the theme part related to a slide master, has the theme parser process it, and returns
 * that theme's path. The master's relationships file is read and filtered to theme relationships,
 * and the first match decides the path.
 */
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common
{
	/// <summary>
	/// Takes care of parsing the theme file for each layout master relationship 
	/// </summary>
	internal class MasterThemeParser
	{
		private readonly ThemeParser _themeParser;
		private readonly RelationshipsFileProcessor _relationshipsFileProcessor;

		public MasterThemeParser(ThemeParser themeParser, RelationshipsFileProcessor relationshipsFileProcessor)
		{
			_themeParser = themeParser;
			_relationshipsFileProcessor = relationshipsFileProcessor;
		}

		public string ParseThemeForMaster(string masterFilePath)
		{
			string themeFilePath = FindThemeFilePath(masterFilePath);
			_themeParser.Process(themeFilePath);
			return themeFilePath;
		}

		private string FindThemeFilePath(string masterFilePath)
		{
			var relateionships = _relationshipsFileProcessor.ExtractRelationshipsForFile(masterFilePath);
			// Both the transitional and the strict OOXML theme relationship types are accepted.
			// First throws if the master has no theme relationship.
			var themeRelationship = relateionships.OfTypes(new[] { "http://schemas.openxmlformats.org/officeDocument/2006/relationships/theme", "http://purl.oclc.org/ooxml/officeDocument/relationships/theme" }).First();
			return themeRelationship.FullTargetPath;
		}
	}
}
