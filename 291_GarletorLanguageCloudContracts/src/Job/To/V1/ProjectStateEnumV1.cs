namespace Garletor.LanguageCloud.Contracts.Job.To.V1;

/// <summary>
/// Project lifecycle for the first contract version. Temporary is the first member, so it is the
/// value an unset field holds. This version has Credited and no quote states.
/// </summary>
public enum ProjectStateEnumV1
{
    Temporary,            // the project was just created and saved in database
    TemporaryNotPaid,     // we need to process payment
    Credited,             // we have received a credit request
    Paid,                 // We have received the money
    InProgress,           // Someone accepted the sensitivity
    Completed,            // someone accepted a translation from the same sensitivity
    Cancelled             // client has canceled the order
}
