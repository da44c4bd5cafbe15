namespace Garletor.LanguageCloud.Contracts.Job.To.V2;

/// <summary>
/// Project lifecycle for the second contract version. The quote states sit between Temporary and
/// TemporaryNotPaid. Because of that, numeric values differ from ProjectStateEnumV1 from the second
/// member onward. For example, Paid is 3 in V1 and 6 here. The member names are the values
/// exchanged, so spellings such as NotQuatable must stay as they are.
/// </summary>
public enum ProjectStateEnumV2
{
    Temporary,                // the project was just created and saved in database
    TemporaryPendingQuote,   // We need to ask for a quote before processing payment
    PendingQuote,            // The project was already sent to quote, we are pending the quote message
    Quoted,                  // The quote was received by the third party quote system, now we need to show the quote or expired message (if quoteTimeout has passed)
    NotQuatable,             // The project does not support translation with that vendor and cannot be quoted, now you can just download the google version
    TemporaryNotPaid,        // we need to process payment
    Paid,                    // We have received the money
    InProgress,              // Someone accepted the sensitivity
    Completed,               // someone accepted a translation from the same sensitivity
    Cancelled                // client has canceled the order
}
