namespace Garletor.BestMatchServiceStudioIntegration.Common;

/// <summary>
/// A user-facing error, with a code for program logic and a message for display.
/// </summary>
public class CloudError
{
    public string Code { get; set; }

    public string Message { get; set; }

    /// <summary>
    /// The message to show: the error's message, else its code.
    /// </summary>
    public string GetMessage()
    {
        return string.IsNullOrEmpty(Message) ? Code : Message;
    }
}
