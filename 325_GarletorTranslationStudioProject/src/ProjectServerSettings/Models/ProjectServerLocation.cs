/*
 * Observable model pairing a server with a location on it; both setters pass their backing field
 * to the base class SetProperty.
 */
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models
{
    public class ProjectServerLocation : ObservableObject
    {
        private string _server;
        private string _location;

        public string Server
        {
            get { return _server; }
            set { SetProperty(ref _server, value); }
        }

        public string Location
        {
            get { return _location; }
            set { SetProperty(ref _location, value); }
        }
    }
}
