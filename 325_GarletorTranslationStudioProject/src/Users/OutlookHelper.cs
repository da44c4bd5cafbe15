using System;

namespace Garletor.TranslationStudio.ProjectManagement.Users
{
    /// <summary>
    /// The mail client can be used where Outlook's automation class is registered on this machine.
    /// </summary>
    public class OutlookHelper : IOutlookHelper
    {
        public bool CanUseOutlook()
        {
            return Type.GetTypeFromProgID("Outlook.Application") != null;
        }
    }
}
