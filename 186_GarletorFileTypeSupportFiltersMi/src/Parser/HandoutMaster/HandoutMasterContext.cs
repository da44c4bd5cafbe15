/*
 * Keeps the handout master now being parsed. Each PrepareHandoutMaster call replaces it, and it
 * stays null until the first call.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.HandoutMaster
{
	internal class HandoutMasterContext
	{
		public HandoutMaster CurrentHandoutMaster { get; private set; }

		public void PrepareHandoutMaster(Relationship relationship, bool isRightToLeftContent)
		{
			CurrentHandoutMaster = new HandoutMaster(relationship, isRightToLeftContent);
		}
	}
}
