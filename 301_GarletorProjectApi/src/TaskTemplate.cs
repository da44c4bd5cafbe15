using System;

namespace Garletor.ProjectApi
{
	/// <summary>
	/// Defines available task template types. 
	/// </summary>
	public enum TaskTemplateType
	{
		/// <summary>
		/// Invalid task type of unknown classification
		/// </summary>
		Invalid,
		/// <summary>
		/// Single-step Automatic task (does not have an interactive user interface)
		/// </summary>
		AutomaticTask,
		/// <summary>
		/// Interactive QA task
		/// </summary>
		QaTask,
		/// <summary>
		/// Complex Task consisting of a sequence of automatic and interactive tasks
		/// </summary>
		ComplexTask
	}

    /// <summary>
    /// Defines available inputs. 
    /// </summary>
    public enum TaskInputData
    {
        /// <summary>
        /// Files or folders
        /// </summary>
        Files,
        /// <summary>
        /// Language Directions
        /// </summary>
        LanguageDirections,
        /// <summary>
        /// Projects
        /// </summary>
        Projects,
        /// <summary>
        /// None.
        /// </summary>
        None
    }
}
