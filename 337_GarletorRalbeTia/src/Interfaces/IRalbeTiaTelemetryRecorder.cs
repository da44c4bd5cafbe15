/*
 * Records telemetry for opened tips, for flows together with their visited pages, and for opened
 * welcome links.
 */
using System.Collections.Generic;
using Garletor.RalbeTia.Model;

namespace Garletor.RalbeTia.Interfaces
{
    internal interface IRalbeTiaTelemetryRecorder
    {
        void RecordTipOpened(Tip tip, string view);

        void RecordRalbeTiaFlow(string flowName, List<string> visitedPages);

        void RecordWelcomeLinkOpened(string url);
    }
}
