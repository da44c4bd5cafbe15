/*
 * Reads the dictionary file for one culture from an AutoCorrectDictionaries folder next to the
 * assembly and returns its whole contents as a string. If the file is missing, it returns an empty
 * string.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace Garletor.TranslationStudio.AutoCorrect.SettingsManagement
{
  public class AutoCorrectDataAccess : IAutoCorrectDataAccess
  {
    private readonly string _defaultDirectory;

    public AutoCorrectDataAccess()
    {
      // The folder is fixed once, at construction, from the location of this assembly.
      var autocorrectDirectory = Path.GetDirectoryName(typeof(AutoCorrectDataAccess).Assembly.Location);
      _defaultDirectory = Path.Combine(autocorrectDirectory, "AutoCorrectDictionaries");
    }

    public string LoadSettingsForLanguage(CultureInfo cultureInfo, string settingsDirectory = null)
    {            
      string dictionarystring = string.Empty;
      // The file name is the culture name and its LCID joined by a hyphen, with no extension. For
      // example, en-US with LCID 1033 gives en-US-1033.
      string filePath=string.Format("{0}\\{1}-{2}", _defaultDirectory,cultureInfo.Name,cultureInfo.LCID);
      if (File.Exists(filePath))
      {
        using (FileStream fs = File.OpenRead(filePath))
        {
          byte[] encodedtext = new byte[fs.Length];
          fs.Read(encodedtext, 0, (int)fs.Length);
          // The bytes are decoded as UTF-16 little-endian.
          dictionarystring = Encoding.Unicode.GetString(encodedtext, 0, encodedtext.Length);
        }
      }      
            
      return dictionarystring;
    }
  }
}
