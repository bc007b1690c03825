/*
 * Implements ILogUtil by keeping error texts in Errors and event texts in Events, so tests can
 * assert on messages. The message-box overload records the text and returns OK without showing
 * anything. CloseLogFile only sets Closed, and Wipe empties Errors but leaves Events as they are.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HIPAABase;

namespace Security.Tests.HIPAABase
{
    /// <summary>A log that keeps what it is given, in place of the programs' log files.</summary>
    public class RecordingLog : ILogUtil
    {
        public RecordingLog(bool uiMode)
        {
            UIMode = uiMode;
        }

        public List<string> Errors { get; } = new List<string>();
        public List<string> Events { get; } = new List<string>();
        public bool Closed { get; private set; }
        public bool UIMode { get; }

        public DialogResult ErrorMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            Errors.Add(text);
            return DialogResult.OK;
        }

        public void ErrorMessage(string text) => Errors.Add(text);
        public void ErrorMessage(string text, string caption) => Errors.Add(text);
        public void ErrorMessage(Exception ex) => Errors.Add(ex.ToString());
        public void LogEvent(string message) => Events.Add(message);
        public void CloseLogFile() => Closed = true;
        public void Wipe() => Errors.Clear();
    }
}
