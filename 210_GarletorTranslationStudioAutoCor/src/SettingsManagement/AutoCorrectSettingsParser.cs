/*
 * Fills an AutoCorrectSettingsModel from the raw settings string by reflection. The string is
 * split into records on \x01, and each record is split into a property name and a value on \x02.
 * Records that are blank, have no value or name no property are skipped. Dictionary and HashSet
 * values are read line by line, and primitive and string values go through Convert.ChangeType.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Garletor.TranslationStudio.AutoCorrect.SettingsManagement
{
  public static class AutoCorrectSettingsParser
  {
    public static AutoCorrectSettingsModel GetAutoCorrectSettingsFromString(string settingsString)
    {
      AutoCorrectSettingsModel settingsModel = new AutoCorrectSettingsModel();

      var settings = settingsString.Split('\x01');
      foreach (var s in settings)
      {
        if (string.IsNullOrWhiteSpace(s))
        {
          continue;
        }

        // Only the first two parts are used, so anything after a second \x02 is ignored.
        var list = s.Split('\x02');
        if (list.Length < 2)
        {
          continue;
        }

        // The trimmed name must match a public property exactly. For example,
        // "ReplaceEmoji\x02False" sets ReplaceEmoji to false.
        PropertyInfo p = settingsModel.GetType().GetProperty(list[0].Trim());
        if (p == null)
        {
          continue;
        }

        if (p.PropertyType == typeof(Dictionary<string, string>))
        {
          var dict = new Dictionary<string, string>();
          StringReader reader = new StringReader(list[1]);
          while (true)
          {
            var foo = reader.ReadLine();
            if (foo == null)
            {
              break;
            }

            // A line without a tab is dropped. For example, the line "teh\tthe" maps "teh" to
            // "the".
            int idx = foo.IndexOf('\x0009');
            if (idx != -1) //there is a case when the tab character is missing and exception is thrown;
            {
              // A repeated key keeps the value from its last line.
              dict[foo.Substring(0, idx)] = foo.Substring(idx + 1, foo.Length - idx - 1);
            }
          }

          p.SetValue(settingsModel, dict);
        }
        else if (p.PropertyType == typeof(HashSet<string>))
        {
          var hs = new HashSet<string>();
          StringReader reader = new StringReader(list[1]);
          while (true)
          {
            var foo = reader.ReadLine();
            if (foo == null)
            {
              break;
            }

            // Lines are stored untrimmed, so a blank line becomes an empty entry and duplicate
            // lines collapse into one.
            hs.Add(foo);
          }

          p.SetValue(settingsModel, hs);
        }
        else if(p.PropertyType.IsPrimitive || p.PropertyType == typeof(string))
        {
          // An unparsable value throws here, and since nothing catches it, the whole parse stops.
          p.SetValue(settingsModel, Convert.ChangeType(list[1].Trim(), p.PropertyType));
        }
      }

      // After parsing, AutoCorrectUserException is never null, but the other collections stay null
      // when their record is absent.
      if (settingsModel.AutoCorrectUserException==null)
      {
        settingsModel.AutoCorrectUserException = new Dictionary<string, string>();
      }

      return settingsModel;
    }
  }
}
