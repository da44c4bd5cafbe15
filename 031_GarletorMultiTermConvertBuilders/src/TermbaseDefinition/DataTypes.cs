/*
 * Converts between the text names of protocols and field types and their enums, and derives a
 * permission from read and write flags.
 */
using System;
using System.IO;

using Garletor.MultiTerm.Convert.Utility;

namespace Garletor.MultiTerm.Convert.Builders.TermbaseDefinition
{
	#region DataTypes
	public class DataTypes
	{
		static internal ProtocolTypes GetProtocolTypesFromString(string type)
		{
			// Unlisted text, including null, maps to DCOM.
			ProtocolTypes retVal = ProtocolTypes.DCOM;
			switch(type)
			{
				case "DCOM":
					retVal = ProtocolTypes.DCOM;
					break;
				case "SOAP":
					retVal = ProtocolTypes.SOAP;
					break;
			}
			return retVal;
		}
		static internal string GetStringFromProtocolTypes(ProtocolTypes type)
		{
			// An enum value with no case returns null.
			string retVal = null;
			switch(type)
			{
				case ProtocolTypes.DCOM:
					retVal = "DCOM";
					break;
				case ProtocolTypes.SOAP:
					retVal = "SOAP";
					break;
			}
			return retVal;
		}
		static internal FieldTypes GetFieldTypeFromString(string typeText)
		{
			// Unlisted names, including null, map to Text; the date type is matched only by
			// "DateTime".
			FieldTypes retVal = FieldTypes.Text;
			switch(typeText)
			{
				case "Text":
					retVal = FieldTypes.Text;
					break;
				case "Picklist":
					retVal = FieldTypes.Picklist;
					break;
				case "Multimedia File":
					retVal = FieldTypes.MultimediaFile;
					break;
				case "Boolean":
					retVal = FieldTypes.Boolean;
					break;
				case "DateTime":
					retVal = FieldTypes.DateTime;
					break;
				case "Number":
					retVal = FieldTypes.Number;
					break;
			}
			return retVal;
		}
		
		static internal PermissionTypes GetPermissionType(bool read, bool write)
		{
			PermissionTypes retVal = PermissionTypes.None;
			// Write wins over read: write alone or with read gives ReadWrite, read alone gives
			// ReadOnly, and neither gives None.
			if (write)
			{
				retVal = PermissionTypes.ReadWrite;
			}
			else if (read)
			{
				retVal = PermissionTypes.ReadOnly;
			}
			return retVal;
		}

	}
	#endregion
}
