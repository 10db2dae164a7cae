/*
 * Static helpers that append one line per call to a per-day log file, list those files and read
 * one back. The files live in a folder under the local application data directory. Log(string)
 * routes to the three-argument Log with level 1 and area BIMReader, which formats the line through
 * FormatLogLine. Every method swallows all exceptions: a failed Log drops the line, GetLogFiles
 * returns an empty array and GetLogFileText returns an empty string.
 */
using System;
using System.Windows.Forms;

namespace BIMReader.Logging
{
    public class Logging
    {
        public static string LoggingPath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Galretia\\BIMReader";
            }
        }

        /// <summary>
        /// Levels 0, 1 and 2 map to Extreme, Moderate and Minor, and any other value maps to None.
        /// Each label is padded to eight characters so the text column lines up. For example, level
        /// 2, area UI and text x give the timestamp, three spaces, UI, three spaces, then "Minor
        /// x".
        /// </summary>
        public static string FormatLogLine(int logType, string area, string text)
        {
            string type = "";

            switch (logType)
            {
                case 0: type = "Extreme "; break;
                case 1: type = "Moderate"; break;
                case 2: type = "Minor   "; break;
                default: type = "None    "; break;
            }

            // "HH" is a 24-hour hour, so 21:05 prints as 2105.
            return string.Format("{0}   {1}   {2} {3}", DateTime.Now.ToString("yyyyMMdd:HHmm"), area, type, text);
        }

        public static void Log(string s)
        {
            Log(1, "BIMReader", s);
        }

        public static void Log(int level, string area, string s)
        {
            try
            {
                string logfile = Logging.LoggingPath;
                // Creating a folder that already exists does nothing, so this can safely run on
                // every call.
                System.IO.Directory.CreateDirectory(logfile);

                // Month and day are zero-padded, so each day has a name of its own: month 3 day 5
                // gives a name ending in "0305.log".
                string logfilestring = string.Format("bimreader{0}{1:00}{2:00}.log", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);

                logfile = System.IO.Path.Combine(logfile, logfilestring);

                System.IO.StreamWriter writer;
                // A missing file is created. An existing one is opened for appending, so earlier
                // lines are kept.
                if (!System.IO.File.Exists(logfile))
                {
                    writer = new System.IO.StreamWriter(logfile);
                }
                else
                {
                    writer = new System.IO.StreamWriter(logfile, true);
                }

                // The writer is disposed even when the write fails, so the file is not left open.
                using (writer)
                {
                    writer.WriteLine(Logging.FormatLogLine(level, area, s));
                    writer.Flush();
                    writer.Close();
                }
            }
            catch (Exception) { }
        }

        public static string[] GetLogFiles()
        {
            string[] files = new string[] { };

            try
            {
                // Only the log folder itself is searched, and the results are full paths.
                files = System.IO.Directory.GetFiles(Logging.LoggingPath, "bimreader*.log", System.IO.SearchOption.TopDirectoryOnly);
            }
            catch (Exception) { }

            return files;
        }

        public static string GetLogFileText(string filename)
        {
            string text = string.Empty;

            try
            {
                // Only the file-name part is kept, so X:\other\a.log reads a.log from the log
                // folder.
                string shortFile = System.IO.Path.GetFileName(filename);
                string logFilename = System.IO.Path.Combine(Logging.LoggingPath, shortFile);
                if (System.IO.File.Exists(logFilename))
                {
                    System.IO.StreamReader reader = new System.IO.StreamReader(logFilename);
                    text = reader.ReadToEnd();
                    reader.Close();
                    reader.Dispose();
                }

            }
            catch (Exception) { }

            return text;
        }
    }
}
