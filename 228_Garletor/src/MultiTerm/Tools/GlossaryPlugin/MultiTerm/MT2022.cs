using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Garletor.MultiTerm.TMO.Interop;
using Garletor.MultiTerm.Tools.GlossaryPlugin.ProjectTermbase;
using Garletor.Tools.GlossaryConverter.TermbaseDefinition22.Interop;

#pragma warning disable 649

namespace Garletor.MultiTerm.Tools.GlossaryPlugin.MultiTerm
{
    class Mt2022: IMultiTerm
    {
        Application _mt;

        // TIL rule!:
        // - if I create the Application with ApplicationClass as defined in MultiTerm's .NET references, 
        // then I have to run the software in Int32 machine mode - if I use it in Amd64, the regkey lookup
        // will not work (HKEY_CURRENT_USER\Software\CLassesW6432, instead of .. Wow4432Node\..., and then
        // somewhere down the road MultiTerm.Application tries to run this Int32 process in an Amd64 mode,
        // which doesn't work
        // - if I create the Application using this solution, which I got from StackOverflow, it doesn't matter
        // what mchine mode the calling program is - any mode will work.

        public static IMultiTerm Create()
        {
            try
            {
                // Any failure to create or connect the COM application yields null, so callers
                // must check for null before use.
                return new Mt2022(Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("88643852-A285-4061-B9BD-DEF3C569F42A"))) as Application);
            }
            catch (Exception)
            {
                return null;
            }
        }
    
        public Mt2022(Application mt)
        {
            _mt = mt;
            // Empty user and password connect to the local repository.
            _mt.LocalRepository.Connect("", "");
        }

        public Dictionary<string, string> ReadTermbaseLanguages(string termbasePath)
        {
            var ret = new Dictionary<string, string>();
            // Reads the termbase by its path after adding, so other open termbases do not matter.
            // Duplicate locales after upper-casing would make Add throw.
            _mt.LocalRepository.Termbases.Add(termbasePath, null, null);
            var indexes = _mt.LocalRepository.Termbases[termbasePath].Definition.Indexes;
            for (var i = 0; i < indexes.Count; i++)
                ret.Add(indexes[i].Locale.ToUpper(), indexes[i].Label);
            return ret;
        }

        public void AddTermbase(string path)
        {
            _mt.LocalRepository.Termbases.Add(path, null, null);
        }

        public void CreateTermbase(string xdtPath, string termbasePath, string name, string description)
        {
            // The new termbase is closed right away; FillTermbase reopens it by path.
            var tb = ((ITermbases)_mt.LocalRepository.Termbases).New(name, description, xdtPath, termbasePath);
            tb.Close();
        }

        public void FillTermbase(string path, List<string> xmlEntries)
        {
            var tb = _mt.LocalRepository.Termbases[path];
            foreach (var item in xmlEntries)
            {
                // Each string must be a complete entry in XML.
                tb.Entries.New(item, true);
            }
            tb.Close();
        }

        public void GetMatchEntries(List<TermbaseMatches> termbaseMatches, List<string> xmlEntries, HashSet<string> alreadyFound)
        {
            foreach (var termbaseResult in termbaseMatches)
            {
                var tb = _mt.LocalRepository.Termbases[termbaseResult.Termbase];
                foreach (var entryId in termbaseResult.EntryIds)
                {
                    var entry = tb.Entries.Item(entryId);
                    // The key joins the termbase path and the entry id, so equal ids from
                    // different termbases stay distinct.
                    var entryKey = tb.Information.Path + entry.ID.ToString();
                    if (alreadyFound.Contains(entryKey))
                        continue;
                    var data = tb.Entries.Item(entryId).Content.Content;
                    var ix = data.IndexOf("<transacGrp>");
                    // Keeps the content from "<transacGrp>" on behind a fresh "<conceptGrp>" tag;
                    // if the tag is missing, IndexOf gives -1 and Substring throws.
                    data = "<conceptGrp>" + data.Substring(ix);
                    xmlEntries.Add(data);
                    alreadyFound.Add(entryKey);
                }
            }
        }

        public void Dispose()
        {
            for (var i = 0; i < _mt.LocalRepository.Termbases.Count; i++)
                _mt.LocalRepository.Termbases[i].Close();
            // Disconnecting has to follow closing every termbase, as the loop above does.
            _mt.LocalRepository.Disconnect();  // this MUST stav here, even tho the docs say otherwise!
            while (Marshal.ReleaseComObject(_mt) > 0) ;
        }

        public string CreateXdt(out string name, out string description)
        {
            name = description = "";
            var wizard = Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("89C25B32-3BB8-434D-9426-E9CF7E4BE860"))) as MtTermBaseDefinition;
            wizard.ShowWizard();
            var xdtString = wizard.GetObject();
            // if user hit cancel
            if (xdtString == "")
                return null;
            description = wizard.GetDescription();
            name = wizard.GetDefinitionName();
            // The ".xdt" suffix is appended to a temp file that GetTempFileName has already
            // created, so two files exist.
            var xdtPath = System.IO.Path.GetTempFileName() + ".xdt";
            using (var xdt = new System.IO.StreamWriter(xdtPath))
            {
                xdt.Write(xdtString);
                xdt.Close();
            }
            return xdtPath;
        }

    }
}
