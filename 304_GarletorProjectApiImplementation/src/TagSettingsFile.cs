/*
 * Exposes a tag settings file kept by a FileTypeInformation, either embedded as a content string
 * or stored at an absolute path. Download writes it into a folder, while UploadNewVersion replaces
 * the stored copy and then rescans it to update the doc type and filter name.
 */
using System.IO;

namespace Garletor.ProjectApi.Implementation
{
	/// <summary>
	/// Summary description for TagSettingsFile.
	/// </summary>
	public class TagSettingsFile: ITagSettingsFile
	{
		FileTypeInformation _tagSettingsFileTypeInformation;

		internal TagSettingsFile(FileTypeInformation tagSettingsFileTypeInformation)
		{
			_tagSettingsFileTypeInformation = tagSettingsFileTypeInformation;
		}

		#region Implementation of ITagSettingsFile
		public string FileName { get { return _tagSettingsFileTypeInformation.FileName; } }
		
		public string LocalFilePath { get { return _tagSettingsFileTypeInformation.AbsoluteFilePath; } }
		
		public string Download(string rootFolder)
		{
            string name = Path.Combine(rootFolder, FileName);
			// Embedded settings have no file on disk, so their content string is written out as a
			// new text file.
			if (_tagSettingsFileTypeInformation.IsEmbedded)
			{
				using(StreamWriter sw = File.CreateText(name))
				{
					sw.Write(_tagSettingsFileTypeInformation.Content);
				}
			}
			else
			{
				Util.CopyFile(_tagSettingsFileTypeInformation.AbsoluteFilePath, name);
			}
			return name;
		}
		
		public void UploadNewVersion(string filePath)
		{
			if (_tagSettingsFileTypeInformation.IsEmbedded)
			{
				// For embedded settings the content is loaded from the uploaded file at filePath.
				using (StreamReader sr = File.OpenText(filePath))
				{
					string content = sr.ReadToEnd();
					_tagSettingsFileTypeInformation.Content = content;
				}
			}
			else
			{
                Util.CopyFile(filePath, _tagSettingsFileTypeInformation.AbsoluteFilePath);
			}
			// Now determine the doctype and filter info

            string docType = string.Empty;
			string fragment = Path.GetFileName(filePath);
			// Reads the stored copy rather than filePath, so the values come from what was just
			// saved.
			using (TextReader textReader = !_tagSettingsFileTypeInformation.IsEmbedded ? File.OpenText(_tagSettingsFileTypeInformation.AbsoluteFilePath) : new StringReader(_tagSettingsFileTypeInformation.Content))
			{
				string line;
				while ((line = textReader.ReadLine()) != null)
				{
					if (line.StartsWith("DescriptiveName"))
					{
						// Keeps the text after the first "=", so "DescriptiveName=My filter" gives
						// "My filter". A later matching line overwrites an earlier one, and with
						// no match the uploaded file's name is kept.
						fragment = line.Substring(line.IndexOf("=") + 1);
					}
					else
					{
						if (line.StartsWith("DOCTYPE"))
						{
							docType = line.Substring(line.IndexOf("=") + 1);
						}
					}
				}
			}
			// docType stays empty when no line starts with DOCTYPE.
			_tagSettingsFileTypeInformation.SetTagSettingsDocType(docType, false);
			_tagSettingsFileTypeInformation.SetFilterName(fragment);
		}

		#endregion
	}
}
