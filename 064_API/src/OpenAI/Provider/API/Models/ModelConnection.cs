

namespace OpenAI.Provider.API.Models
{
    /// <summary>
    /// A configured connection to an AI service: where it is, how to sign in and which model to use.
    /// </summary>
    public class ModelConnection
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Provider { get; set; }
        public string Endpoint { get; set; }
        public string ApiKey { get; set; }
        public string Model { get; set; }
        public string ModelType { get; set; }
        /// <summary>
        /// In percent: 75 is sent as a temperature of 0.75.
        /// </summary>
        public float Temperature { get; set; }
        public string ReasoningEffort { get; set; }
        public string VerbosityLevel { get; set; }
        public bool Selected { get; set; }
    }
}
