/*
 * Holds the state the publish-project wizard works on: the project, an organization path, the
 * server address and an address derived from it.
 */
using System;
using System.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.ProjectServerPlugin.ProjectsView
{
    class PublishProjectWizardData:AbstractWizardData, IPublishProjectWizardData
    {

        #region public properties

        public IProject Project { get ; set; }
        public string OrganizationPath { get; set; }
        public Uri ServerUri { get; set; }
        public Uri CommuteServerUri => new Uri(string.Format(CultureInfo.InvariantCulture, "ps.{0}", ServerUri.AbsoluteUri));
        #endregion
    }
}
