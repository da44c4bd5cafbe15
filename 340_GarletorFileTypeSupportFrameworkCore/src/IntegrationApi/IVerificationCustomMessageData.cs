namespace Garletor.FileTypeSupport.Framework.IntegrationApi
{
    /// <summary>
    /// Message data a verifier gives for the messages view: a longer description and the segments' text.
    /// </summary>
    public interface IVerificationCustomMessageData
    {
        string DetailedDescription { get; }

        string SourceSegmentPlainText { get; }

        string TargetSegmentPlainText { get; }
    }
}
