using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Garletor.MultiTerm.Core.Settings;

namespace Garletor.ProjectApi.Implementation.Migration
{
    internal class TermbaseConfigurationMigration : IMigration
    {
        /// <summary>
        /// Set on the first deletion and never cleared, so one instance keeps reporting true across
        /// later Migrate calls.
        /// </summary>
        private bool _removedServerBasedTermbase;

        /// <summary>
        /// Migrates the document from pre 4.1 to post 4.1.
        /// </summary>
        /// <param name="document">The document to migrate.</param>
        /// <param name="documentVersion">The version of the document, before migration.</param>
        public void Migrate(XDocument document, Version documentVersion)
        {
            XElement rootElement = document.Root;
            if (rootElement != null)
            {
                if (object.Equals(rootElement.Name.LocalName, "Project") || 
                    object.Equals(rootElement.Name.LocalName, "ProjectTemplate") ||
                    object.Equals(rootElement.Name.LocalName, "PackageProject")) // Usually a .pakx is contained inside another project.
                {
                    if (documentVersion < new Version("3.1.0.0"))
                    {
                        XElement termbaseConfiguration = rootElement.Element("TermbaseConfiguration");
                        if (termbaseConfiguration != null)
                        {
                            // Remove the TermbaseServer element.

                            XElement termbaseServer = termbaseConfiguration.Element("TermbaseServer");
                            if (termbaseServer != null)
                            {
                                termbaseServer.Remove();
                            }

                            // Go through all the Termbases elements, removing any that are server-based.
                            int termbasesCount = 0;

                            IList<XElement> termbasesToRemove = new List<XElement>();
                            foreach (XElement termbasesElement in termbaseConfiguration.Elements("Termbases"))
                            {
                                XElement settingsXml = termbasesElement.Element("SettingsXml");
                                // A Termbases element with no SettingsXml is never judged
                                // server-based; it stays and still counts toward termbasesCount.
                                if (settingsXml != null)
                                {
                                    TermbaseSettings dbSettings = TermbaseSettings.FromXml(settingsXml.Value);
                                    bool local = dbSettings.Local;
                                    if (!local)
                                    {
                                        // Removal is deferred, because deleting during the lazy
                                        // Elements() loop could end it early and skip later
                                        // Termbases elements.
                                        termbasesToRemove.Add(termbasesElement);
                                    }
                                }
                                termbasesCount++;
                            }

                            foreach (XElement termbasesElement in termbasesToRemove)
                            {
                                termbasesElement.Remove();
                                _removedServerBasedTermbase = true;
                                termbasesCount--;
                            }

                            // Example: with three Termbases of which two are not local, the count
                            // is 3 - 2 = 1 and the configuration stays. The configuration is also
                            // removed when it had no Termbases elements at all, since the count
                            // then starts and ends at 0.
                            if (termbasesCount == 0)
                            {
                                termbaseConfiguration.Remove();
                            }
                        }
                    }
                }
            }
        }

        public bool RemovedServerBasedTermbase
        {
            get 
            { 
                return _removedServerBasedTermbase; 
            }
        }
    }
}
