using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Platform.UI.Wizard.Framework
{

  /// <summary>
  /// Represents the current status of work for the perform step operation.
  /// </summary>
  public class WorkItem : ViewModelBase
  {
    /// <summary>
    /// The name that is represented by this work item.
    /// </summary>
    public string Name
    {
      // Values live in the base store keyed by property name, and Set raises change notification
      // for bindings.
      get => Get<string>();
      set => Set(value);
    }

    /// <summary>
    /// The percent the work item has been completed
    /// </summary>
    public int PercentComplete
    {
      // The setter does not clamp, so callers must keep the value within 0 to 100 themselves.
      get => Get<int>();
      set => Set(value);
    }

    /// <summary>
    /// The status message.
    /// </summary>
    public string StatusMessage
    {
      get => Get<string>();
      set => Set(value);
    }

    /// <summary>
    /// The work item status
    /// </summary>
    public JobStatus Status
    {
      get => Get<JobStatus>();
      set => Set(value);
    }

    /// <summary>
    /// Whether the work item is finished
    /// </summary>
    public bool IsFinished
    {
      // This flag is stored apart from Status, so setting one does not update the other.
      get => Get<bool>();
      set => Set(value);
    }    
  }
}
