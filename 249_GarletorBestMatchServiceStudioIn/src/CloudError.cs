namespace Garletor.BestMatchServiceStudioIntegration.Common;

/// <summary>
/// A user-facing error, with a code for program logic and a message for display.
/// </summary>
public class CloudError
{
    public string Code { get; set; }

    public string Message { get; set; }
}
