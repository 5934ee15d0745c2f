// Stands in for the game server's crash-report table: every report posted, with the project id of its
// address, kept in memory while the server runs.
using System.Collections.Generic;

namespace Server
{
    public class CrashReportStore
    {
        private readonly List<(string Project, string Report)> reports = new List<(string Project, string Report)>();

        public void Add(string project, string report)
        {
            lock (reports)
            {
                reports.Add((project, report));
            }
        }

        /// <summary>The reports received so far, oldest first.</summary>
        public List<(string Project, string Report)> All()
        {
            lock (reports)
            {
                return new List<(string Project, string Report)>(reports);
            }
        }
    }
}
