/*
 * Static helpers that write and read a string value under a backslash-separated registry path
 * below a given root key. Writing walks the path one segment at a time, opening each subkey for
 * writing and creating it when it is absent. Reading opens each segment read-only and returns the
 * default as soon as a segment is missing.
 */
using System;
using Microsoft.Win32;

namespace Garletor.Desktop.Common
{
	public class RegistryUtil 
	{
		/// <summary>Constructor that prevents a default instance of this class from being created.</summary>
		private RegistryUtil()
		{
		}

		public static void WriteToRegistry(RegistryKey RegHive, string RegPath, string KeyName, string KeyValue)
		{
			string[] RegPathList;

			RegistryKey[] RegKey; 

			RegPathList = RegPath.Split(new char[]{'\\'});
			
			// RegKey[i] holds the key reached after i segments, so "Software\\App" gives three
			// entries: the hive, Software and App.
			RegKey = new RegistryKey[RegPathList.Length + 1];
            
			RegKey[0] = RegHive ;
			
			//start from actual root specified 
            for(int i=0 ; i < RegPathList.Length;i++)
			{
				RegKey[i+1]=RegKey[i].OpenSubKey(RegPathList[i], true);
				if (RegKey[i+1] == null)
					RegKey[i+1] = RegKey[i].CreateSubKey(RegPathList[i]);
			}

            // Only these two exception types are turned into a plain Exception with a fixed
            // message; any other exception passes through unchanged.
            try
			{
				RegKey[RegPathList.Length].SetValue(KeyName, KeyValue);
			}
			catch(System.NullReferenceException )
			{				
					throw( new  Exception("Null Reference"));
			}
			catch(System.UnauthorizedAccessException )
			{
				throw( new  Exception("Unauthorized Access"));    
			}
		}

		public static string ReadFromRegistry (RegistryKey RegHive, string RegPath, string KeyName, string DefaultValue) 
		{
			string[] RegPathList;
			string RetVal = "";

			RegistryKey[] RegKey;

			RegPathList = RegPath.Split (new char[]{'\\'});
			RegKey = new RegistryKey[RegPathList.Length + 1];
            
			RegKey[0] = RegHive ;

			for (int i=0;i<RegPathList.Length;i++) 
			{
				RegKey[i+1] = RegKey[i].OpenSubKey (RegPathList[i]);
				if (RegKey[i+1] == null)
					return DefaultValue;
				// The value is read only once the last segment has been opened.
				if (i == RegPathList.Length -1) 
				{
					// A missing value yields DefaultValue; a value that is present must be a
					// string for this cast to succeed.
					RetVal =(string) RegKey[i+1].GetValue (KeyName, DefaultValue);
				}
			}

            return(RetVal);
		}
	}
}
