/*
 * Declares the contracts the licensing code depends on, including a logger that also reports
 * whether a user interface is present, and a timer that, once started, raises an event carrying a
 * time.
 */
using System;

namespace HIPAABase
{
    public interface ILicenseCmd
    {
        void Stop(bool auto);
    }

    public interface ILicenseMainForm
    {
        void Close();
        void Hide();
        void Show();
        void Activate();
        void SetVisibleElements();
        System.Windows.Forms.Form MainForm { get; }
    }

    public interface ILogUtil
    {
        System.Windows.Forms.DialogResult ErrorMessage(string text, string caption, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon);
        void ErrorMessage(string text);
        void ErrorMessage(string text, string caption);
        void ErrorMessage(Exception ex);
        void LogEvent(string message);
        void CloseLogFile();
        /// <summary>
        /// ProgramLicense checks this before showing dialogs; when it is false, its warnings go to
        /// LogEvent instead.
        /// </summary>
        bool UIMode { get; }
        void Wipe();
    }

    internal interface IMidnightTimer
    {
        event TimeReachedEventHandler TimeReached;

        void Start();
    }

    public delegate void TimeReachedEventHandler(DateTime time);
}
