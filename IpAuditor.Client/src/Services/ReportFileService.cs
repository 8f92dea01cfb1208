/*
 * Imports reports selected by hash tags and exports lists of reports, each call giving a bool
 * result. Import failures arrive through an event that carries the ImportException; export
 * failures arrive through a plain event.
 */
using IpAuditor.Client.Exceptions;
using IpAuditor.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace IpAuditor.Client.Services
{
    public class ReportFileService
    {
        public event Action<ImportException> ImportErrorOccured;
        public event Action ExportErrorOccured;

        public async Task<bool> Import(List<string> hashTags)
        {
            return false;
        }

        public async Task<bool> Export(List<IpReportModel> reports)
        {
            return false;
        }
    }
}
