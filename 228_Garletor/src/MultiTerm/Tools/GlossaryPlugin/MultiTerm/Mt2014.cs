using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase;
using Garletor.Tools.GlossaryConverter.TMO11.Interop;
using Garletor.Tools.GlossaryConverter.TermbaseDefinition11.Interop;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm
{
	/// <summary>
	/// Wraps one engine version's COM automation; the Application object is created by CLSID and
	/// released on Dispose.
	/// </summary>
	internal class Mt2014 : IMultiTerm, IDisposable
	{
		Application _mt;
		/// <summary>
		/// Returns null instead of throwing when this engine version cannot be created, so callers
		/// can try another version.
		/// </summary>
		public static IMultiTerm Create()
		{
			try
			{
                var type = Type.GetTypeFromCLSID(new Guid("DC9373A2-D1BA-490B-B31B-62A9D29BBF3B"));
                var mt = (Application)Activator.CreateInstance(type);
                return new Mt2014(mt);
			}
			catch
			{
				return null;
			}
		}
		public Mt2014(Application mt)
		{
			this._mt = mt;
			// Connects to the local repository with empty user and password before any termbase
			// call.
			_mt.LocalRepository.Connect("", "");
		}

		/// <summary>
		/// Reads the termbase languages
		/// </summary>
		/// <param name="termbasePath"></param>
		public Dictionary<string, string> ReadTermbaseLanguages(string termbasePath)
		{
			Dictionary<string, string> languages = new Dictionary<string,string>();
			// Reads the termbase by its path after adding, so other open termbases do not matter.
			_mt.LocalRepository.Termbases.Add(termbasePath, null, null);
			var tb = _mt.LocalRepository.Termbases[termbasePath];
			var indexes = tb.Definition.Indexes;
			for (int i = 0; i < indexes.Count; i++)
				languages.Add(indexes[i].Locale.ToUpper(), indexes[i].Label);
			return languages;
		}

		public void AddTermbase(string path)
		{
			_mt.LocalRepository.Termbases.Add(path, null, null);
		}

        public void CreateTermbase(string xdtPath, string termbasePath, string name, string description)
        {
			// The new termbase is closed at once; FillTermbase reopens it by path.
			var tb = _mt.LocalRepository.Termbases.New(name, description, xdtPath, termbasePath);
			tb.Close();
        }

		/// <summary>
		/// Fill the termbase with a list of xml entries
		/// </summary>
		/// <param name="path"></param>
		/// <param name="xmlEntries"></param>
		public void FillTermbase(string path, List<string> xmlEntries)
		{
			var tb = _mt.LocalRepository.Termbases[path];
			foreach (string s in xmlEntries)
				tb.Entries.New(s, true);
			tb.Close();
		}

		/// <summary>
		/// Collects the xml content of all matched entries
		/// </summary>
		public void GetMatchEntries(List<TermbaseMatches> termbaseMatches, List<string> xmlEntries, HashSet<string> alreadyFound)
		{
			foreach (var tb in termbaseMatches)
			{
				var termbase = _mt.LocalRepository.Termbases[tb.Termbase];
				foreach (var entryId in tb.EntryIds)
				{
					var entry = termbase.Entries.Item(entryId);
					// Key is the termbase path followed by the entry ID, so the same ID in two
					// termbases counts as two entries.
					var key = termbase.Information.Path + entry.ID;
					if (!alreadyFound.Contains(key))
					{
						xmlEntries.Add(termbase.Entries.Item(entryId).Content.Content);
						alreadyFound.Add(key);
					}
				}
			}
		}

		/// <summary>
		/// Disconnect and close termbases
		/// </summary>
		public void Dispose()
		{
			// Closes every open termbase before disconnecting and releasing the application.
			for (int t = 0; t < _mt.LocalRepository.Termbases.Count; t++)
				_mt.LocalRepository.Termbases[t].Close();
			_mt.LocalRepository.Disconnect();
			// Releases until the reference count reaches zero.
			while (Marshal.ReleaseComObject(_mt) > 0) { }
		}
		/// <summary>
		/// Shows dialog for creating a new xdt file (termbase structure)
		/// and returns the temporarily saved xdt path
		/// </summary>
		/// <returns></returns>
		public string CreateXdt(out string name, out string description)
		{
			name = description = "";

			var mt = (MtTermBaseDefinition)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("233EFA94-2C31-462A-A25B-1ECE663C9150")));
			mt.ShowWizard();

			string s = mt.GetObject();
			// An empty definition means the wizard was cancelled; name and description then stay
			// empty.
			if (s == "")
				return null;    // Pressed cancel
			description = mt.GetDescription();
			name = mt.GetDefinitionName();
            // Appends .xdt to a temp file name, so the empty file GetTempFileName created stays
            // beside the written one.
            string path = Path.GetTempFileName() + ".xdt";
			using (StreamWriter sw = new StreamWriter(path))
			{
				sw.Write(s);
				sw.Close();
			}
			return path;
		}
	}
}
