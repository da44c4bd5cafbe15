using Garletor.MultiTerm.Core.Common;
using Garletor.MultiTerm.Core.Common.Interfaces;

namespace Garletor.MultiTerm.Studio.Common.Interfaces
{
    // This interface needs to be public so that extensions can add/remove properties from this interface			
    public interface IApplicationStatus
    {
        /// <summary>
        /// Shared current search and display state.
        /// </summary>
        tSearchMode SearchMode { get; set; }
		tSearchOrder SearchOrder { get; set; }
		string SearchTerm { get; set; }
        bool TargetRequired { get; set; }
        bool FullFormInputModel { get; set; }
        bool SlowTermbase { get; set; }
        int Zoom { get; set; }
    }
}
