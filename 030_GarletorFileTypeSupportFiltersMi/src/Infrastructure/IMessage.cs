namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure
{
    /// <summary>
    /// Marks what the dispatcher carries: markup entities read from a part and the messages the
    /// parsers and writers publish about them.
    /// </summary>
    internal interface IMessage
    {
    }
}
