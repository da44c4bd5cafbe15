/*
 * Contract for turning a GenerateReport request into a list of strings, which the report endpoint
 * returns unchanged.
 */
using Garletor.Community.Studio.Project.Automation.Service.Models;
using System.Collections.Generic;

namespace Garletor.Community.Studio.Project.Automation.Service.Interfaces
{
    public interface IReportService
    {
        IList<string> Generate(GenerateReport reportData);
    }
}
