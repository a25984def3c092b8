/*
 * Writes diagnostic text to the Windows Application event log under one fixed source name, or
 * appends it to a plain text file. The severity helpers and the single-argument overload all route
 * into the event-log writer. The exception overload first flattens the whole inner-exception chain
 * into text, then writes it the same way. Most methods return the text passed in; the exception
 * overload returns the message with the formatted exception text appended.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;

namespace Agilent.Analytical.Installation.CustomActions
{
    public class EventLogger
    {
        /// <summary>
        /// Set by the constructors; the static logging methods below do not read these and use
        /// their own constants instead.
        /// </summary>
        private String m_source = "LorroLor.dll";
        private String m_log = "Application";

        public EventLogger()
        {
        }

        public EventLogger(String source, String log)
        {
            this.m_source = source;
            this.m_log = log;
        }

        public static string LogIssue(string logEntry)
        {
            return EventLogger.LogIssue(logEntry, EventLogEntryType.Information);
        }

        /// <summary>
        /// Registers the source against the Application log on first use, then writes the entry.
        /// Any exception from the source check, the registration or the write is swallowed. Logging
        /// failures therefore never reach the caller, and the entry is still returned.
        /// </summary>
        public static string LogIssue(string logEntry, EventLogEntryType logEntryType)
        {
            const String SOURCE_NAME = "MSI Wrapper DLL";
            const String LOG_NAME = "Application";

            try
            {
                if (!EventLog.SourceExists(SOURCE_NAME))
                {
                    EventLog.CreateEventSource(SOURCE_NAME, LOG_NAME);
                }
                EventLog.WriteEntry(SOURCE_NAME, logEntry, logEntryType);
            }
            catch
            {
            }
            return logEntry;
        }

        /// <summary>
        /// Appends one line of the form &lt;short date,short time&gt; entry, using the current
        /// culture's formats, and creates the file if it is missing. Unlike the event-log overload,
        /// exceptions from opening or writing the file propagate to the caller.
        /// </summary>
        public static string LogIssue(string logEntry, String logFile)
        {
            DateTime dateTime = DateTime.Now;
            StreamWriter file = new StreamWriter(logFile, true);
            file.WriteLine("<" + dateTime.ToShortDateString() + "," + dateTime.ToShortTimeString() + "> " + logEntry);
            file.Close();
            return logEntry;
        }

        /// <summary>
        /// Builds one block per exception in the chain, outermost first, each preceded by a blank
        /// line and a row of asterisks. Source, Message, HelpLink and StackTrace lines appear only
        /// when non-empty, with trailing CR and LF trimmed. The blocks follow logEntry, a final
        /// asterisk row closes them, and the result is written as an Error entry.
        /// </summary>
        public static string LogIssue(string logEntry, Exception e)
        {
            string strLogEntry = string.Empty;

            // For all nested exceptions...
            while (e != null)
            {
                strLogEntry += Environment.NewLine + Environment.NewLine;
                strLogEntry += "***************************************";
                strLogEntry += Environment.NewLine + Environment.NewLine;

                // Source
                if (!string.IsNullOrEmpty(e.Source))
                {
                    strLogEntry += "Source:      " + e.Source.TrimEnd("\n\r".ToCharArray()) + Environment.NewLine;
                }

                // Message
                if (!string.IsNullOrEmpty(e.Message))
                {
                    strLogEntry += "Message:     " + e.Message.TrimEnd("\n\r".ToCharArray()) + Environment.NewLine;
                }

                // Help Link
                if (!string.IsNullOrEmpty(e.HelpLink))
                {
                    strLogEntry += "Help Link:   " + e.HelpLink.TrimEnd("\n\r".ToCharArray()) + Environment.NewLine;
                }

                // Stack Trace
                if (!string.IsNullOrEmpty(e.StackTrace))
                {
                    strLogEntry += "Stack Trace: " + Environment.NewLine + e.StackTrace.TrimEnd("\n\r".ToCharArray());
                }

                // Get inner exception
                try
                {
                    e = e.InnerException;
                }
                catch
                {
                    e = null;
                }

            }

            strLogEntry += Environment.NewLine + Environment.NewLine + "***************************************";
            return EventLogger.LogIssue(logEntry + strLogEntry, EventLogEntryType.Error);
        }

        /// <summary>
        ///     Logs an entry as an error.
        /// </summary>
        /// <param name="logEntry">Message to Log</param>
        public static string LogError(string logEntry)
        {
            return EventLogger.LogIssue(logEntry, EventLogEntryType.Error);
        }

        public static string LogInformation(string logEntry)
        {
            return EventLogger.LogIssue(logEntry, EventLogEntryType.Information);
        }

        public static string LogWarning(string logEntry)
        {
            return EventLogger.LogIssue(logEntry, EventLogEntryType.Warning);
        }
    }
}
