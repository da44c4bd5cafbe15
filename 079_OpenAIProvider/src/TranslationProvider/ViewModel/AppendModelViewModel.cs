using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using OpenAI.Provider.API.Models;
using OpenAI.Provider.Commands;

namespace OpenAI.Provider.TranslationProvider.ViewModel
{
    /// <summary>
    /// The view model of the window that adds or edits a connection: its fields start from the connection (the
    /// temperature as stored, in hundredths, given back between 0 and 1) and OK closes the window only while the
    /// connection is valid: named, with an endpoint and a model, and no other connection of its name.
    /// </summary>
    public class AppendModelViewModel : INotifyPropertyChanged
    {
        private readonly Window _window;
        private readonly ModelConnection _connection;
        private readonly IEnumerable<ModelConnection> _connections;
        private string _name;
        private string _provider;
        private string _endpoint;
        private string _apiKey;
        private string _model;
        private string _modelType;
        private double _temperature;
        private string _reasoningEffort;
        private string _verbosityLevel;
        private ICommand _okCommand;

        public AppendModelViewModel(Window window, ModelConnection connection, IEnumerable<ModelConnection> connections, bool isEditMode)
        {
            _window = window;
            _connection = connection ?? new ModelConnection();
            _connections = connections ?? new List<ModelConnection>();
            IsEditMode = isEditMode;

            Name = _connection.Name;
            Provider = _connection.Provider;
            Endpoint = _connection.Endpoint;
            ApiKey = _connection.ApiKey;
            Model = _connection.Model;
            ModelType = _connection.ModelType;
            Temperature = _connection.Temperature / 100.0;
            ReasoningEffort = _connection.ReasoningEffort;
            VerbosityLevel = _connection.VerbosityLevel;
            WindowTitle = isEditMode ? PluginResources.WindowTitle_Edit_ModelConfig : PluginResources.WindowTitle_Add_ModelConfig;
        }

        public bool IsEditMode { get; }

        public string WindowTitle { get; }

        public string Name { get => _name; set => Set(ref _name, value); }

        public string Provider { get => _provider; set => Set(ref _provider, value); }

        public string Endpoint { get => _endpoint; set => Set(ref _endpoint, value); }

        public string ApiKey { get => _apiKey; set => Set(ref _apiKey, value); }

        public string Model { get => _model; set => Set(ref _model, value); }

        public string ModelType { get => _modelType; set => Set(ref _modelType, value); }

        public double Temperature { get => _temperature; set => Set(ref _temperature, value); }

        public string ReasoningEffort { get => _reasoningEffort; set => Set(ref _reasoningEffort, value); }

        public string VerbosityLevel { get => _verbosityLevel; set => Set(ref _verbosityLevel, value); }

        /// <summary>
        /// A name, an endpoint and a model are given, and no other connection has the name (the one edited may keep
        /// its own).
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (string.IsNullOrEmpty(Name) || string.IsNullOrEmpty(Endpoint) || string.IsNullOrEmpty(Model))
                {
                    return false;
                }
                return !_connections.Any(c => c.Name == Name && !(IsEditMode && c.Name == _connection.Name));
            }
        }

        public ICommand OkCommand => _okCommand ?? (_okCommand = new CommandHandler(Ok, parameter => IsValid));

        private void Ok(object parameter)
        {
            _window.DialogResult = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsValid)));
        }
    }
}
