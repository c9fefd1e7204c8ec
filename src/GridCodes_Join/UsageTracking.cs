/*
 * Appends one tab-separated line per run to UsageTracking.txt in the given folder. The line holds
 * a timestamp, the tool name, the machine address and the count of files created.
 */
using System;
using System.Globalization;
using System.IO;

namespace EvnoMex
{
    public class UsageTracking
    {
        public int nExecutions; // # of files created in this run

        private string _macAddress;
        private string _toolName;
        private string _path;

/***************************
 * Constructor
 ***************************/
        public UsageTracking(string macAddress, string toolName, string path)
        {
            _macAddress = macAddress;
            _toolName = toolName;
            _path = path;
            nExecutions = 0;
        }

        // Appends one line to UsageTracking.txt (called when the form closes)
        public void Record()
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "\t" +
                _toolName + "\t" + _macAddress + "\t" + nExecutions.ToString();
            // Any write failure is ignored, so a missing or locked file never stops the form from
            // closing.
            try { File.AppendAllText(Path.Combine(_path, "UsageTracking.txt"), line + Environment.NewLine); }
            catch { }
        }
    }
}
