/*
 * Builds a merged project termbase from the projects selected in the controller.
 * ProjectTermbaseGenerator first collects each project's source file paths, local termbase paths
 * and the names of its first two language indexes. It then streams every segment's source text
 * through SegmentSource into TermFinder, gathering match entries. TargetTermbase runs the glossary
 * converter over the sorted termbase paths, fills the resulting termbase with those entries, and
 * the new path is shown in a message box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.ProjectAutomation.FileBased;
using Garletor.ProjectAutomation.Core;
using Garletor.Core.Globalization;
using Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Sdlxliff;
using System.IO;
using System.Text;
using System.Reflection;
using Garletor.MultiTerm.Tools.GlossaryPlugin.Core;

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase
{
	class ProjectTermbaseGenerator
	{
		private List<string> _termbases;
		private List<string> _projectFiles;
		private string _source;
		private string _target;

		/// <summary>
		/// Resetting both lists here keeps a second run from reusing paths gathered earlier, and
		/// GatherData must fill the fields before the private Generate reads them.
		/// </summary>
		public void Generate(ProjectsController controller)
		{
			_termbases = new List<string>();
			_projectFiles = new List<string>();

			GatherData(controller);
			Generate();
		}

		private void GatherData(ProjectsController controller)
		{
			foreach (FileBasedProject project in controller.SelectedProjects)
			{
				foreach (var projectFilePaths in project.GetSourceLanguageFiles())
				{
					_projectFiles.Add(projectFilePaths.LocalFilePath);
				}

				var termbaseCount = project.GetTermbaseConfiguration().Termbases.Count;
				var settingsXmL = project.GetTermbaseConfiguration().Termbases[0].SettingsXml;	
				var count = project.GetTermbaseConfiguration().LanguageIndexes.Count;
				// Index 0 is taken as source and index 1 as target, and with several selected
				// projects the names of the last project are the ones left in _source and _target.
				var sourceIndex = project.GetTermbaseConfiguration().LanguageIndexes[0];
				var targetIndex = project.GetTermbaseConfiguration().LanguageIndexes[1];
				_source = sourceIndex.TermbaseIndex?.Name;
				_target = targetIndex.TermbaseIndex?.Name;
				var sourceCount = sourceIndex.ProjectLanguage.DisplayName;
				var sourceLanguage = targetIndex.ProjectLanguage.IsoAbbreviation;

				foreach(var termbase in project.GetTermbaseConfiguration().Termbases)
				{
					// The exact runtime type is compared, so only termbases that are LocalTermbase
					// itself, not a subclass, contribute a file path.
					if (termbase.GetType() == typeof(LocalTermbase)) _termbases.Add(((LocalTermbase)termbase).FilePath);
				}
			}
		}

		private void Generate()
		{
			List<string> entries = new List<string>();
			var source = new SegmentSource(_projectFiles);
			var termFinder = new TermFinder();
			termFinder.Init(_termbases, _source, _target);
			foreach (var segment in source)
			{
				entries.AddRange(termFinder.GetMatchEntries(segment));
			}
			termFinder.Exit();

			var target = new TargetTermbase();
			target.Init(_termbases, _source, _target);
			var output = target.MasterTermbase(entries);
			target.Exit();

			
			MessageBox.Show(output,"Project termbase created",MessageBoxButtons.OK, MessageBoxIcon.Information);
		}
	}

	class SegmentSource : IEnumerable<string>
	{
		SegmentSource1 src1;

		public SegmentSource(IEnumerable<string> sdlxliffPaths)
		{
			src1 = new SegmentSource1(sdlxliffPaths);
		}

		public IEnumerator<string> GetEnumerator()
		{
			return src1;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return src1;
		}



	}

	/// <summary>
	/// SegmentSource hands out this one instance, so every enumeration of the same SegmentSource
	/// shares its position, and Reset rewinds only the file index without closing an open TM.
	/// </summary>
	class SegmentSource1 : IEnumerator<string>
	{
		private List<string> _sdlxliffPaths;
		private SdlxliffTm _tm;
		private Tu _tu;
		private int _tmIndex;

		public SegmentSource1(IEnumerable<string> sdlxliffPaths)
		{
			_sdlxliffPaths = sdlxliffPaths.ToList();
			Init();
		}

		public void Init()
		{
			_tmIndex = 0;
		}

		public void Exit()
		{
			if(_tm != null) _tm.Close();
		}

		void IDisposable.Dispose()
		{
			Exit();
		}

		private string CurrentItem
		{
			get
			{
				if (_tu == null) return null;
				return _tu.Source;
			}
		}

		string IEnumerator<string>.Current
		{
			get {return CurrentItem; }
		}

		object System.Collections.IEnumerator.Current
		{
			get {return CurrentItem; }
		}

		bool System.Collections.IEnumerator.MoveNext()
		{
			return MoveNextTu();
		}

		void System.Collections.IEnumerator.Reset()
		{
			_tmIndex = 0;
		}

		/// <summary>
		/// With two files where the first yields no units, the first call opens file 0, NextTu
		/// returns null, the loop opens file 1 and returns its first unit; after the last file,
		/// OpenNextTm leaves _tm null and false is returned.
		/// </summary>
		private bool MoveNextTu()
		{
			if(_tm == null) OpenNextTm();
			if(_tm == null) return false;
			_tu = _tm.NextTu();
			while (_tu == null)
			{
				// try to open the next TM, if any
				OpenNextTm();
				if(_tm == null) return false;
				_tu = _tm.NextTu();
			}
			return _tu != null;
		}

		private void OpenNextTm()
		{
			// close the current TM
			if (_tm != null)
			{
				_tm.Close();
				_tm = null;
			}
			// open the next TM, if any
			if (_tmIndex < _sdlxliffPaths.Count)
			{
				_tm = new SdlxliffTm();
				_tm.StripTags = true;
				_tm.Open(_sdlxliffPaths[_tmIndex]);
				_tmIndex += 1;
			}
		}


	}

	class TargetTermbase
	{
		private IMultiTerm _mt;
		private List<string> _termbasePaths;

		public void Init(IEnumerable<string> termbasePaths, string source, string target)
		{
			_mt = MultiTermFactory.GetMultiTerm();
			_termbasePaths = termbasePaths.ToList();
			_termbasePaths.ToList().Sort();
			_termbasePaths = termbasePaths.ToList();
			// The sort decides which path comes first, and CreateTermbase derives the output
			// folder and file name from that first path.
			_termbasePaths.Sort();
		}

		public string MasterTermbase(List<string> xmlEntries)
		{
			var path = CreateTermbase();
			FillTermbase(path, xmlEntries);
			return path;
		}

		private string CreateTermbase()
		{
			var folder = Path.GetDirectoryName(_termbasePaths[0]);
			var fileNoExt = Path.GetFileNameWithoutExtension(_termbasePaths[0]);
			var ext = Path.GetExtension(_termbasePaths[0]);
			// A first path of C:\tb\a.sdltb gives C:\tb\a.output_merged.sdltb.
			var path = $"{folder}\\{fileNoExt}.output_merged{ext}"; 

			var location = Assembly.GetCallingAssembly().Location;
			// The settings file is looked up beside the calling assembly and passed as -s: ahead
			// of every termbase path, each in quotes.
			var settings = Path.Combine(Path.GetDirectoryName(location),"merge_settings.xml");

			var allArguements = new StringBuilder();
			allArguements.Append("-s:\"" + settings + "\" ");
			foreach (var termbasePath in _termbasePaths)
			{ 
				allArguements.Append("\"" + termbasePath + "\" " );
			}
			

			GlossaryConverterDriver.RunConverter(allArguements.ToString());

			_mt.AddTermbase(path);

			return path;
		}

		private void GetLanguages(string path)
		{
		}

		private void FillTermbase(string path, List<string> xmlEntries)
		{
			_mt.FillTermbase(path, xmlEntries);
		}

		public void Exit()
		{
			// _mt is only set in Init, so Init must run before Exit.
			_mt.Dispose();
		}

	}

	/// <summary>
	/// Pairs a termbase name with entry ids; the list starts empty, so ids can be added without a
	/// null check.
	/// </summary>
	class TermbaseMatches
	{
		public string Termbase { get; set; }
		public List<int> EntryIds { get; private set; }

		public TermbaseMatches()
		{
			this.EntryIds = new List<int>();
		}
	}
}
