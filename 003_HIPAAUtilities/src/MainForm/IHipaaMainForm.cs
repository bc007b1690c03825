/*
 * Lists the callbacks a main window gets while work runs: compliance check start and end, run
 * start, file start and finish, record parse and progress (integer percent, time string), and
 * final status.
 */
using System.Windows.Forms;

namespace HIPAAUtilities.MainForm
{
    public interface IHipaaMainForm
    { 
        IWin32Window OwnerWindow { get; }
        void ComplianceCheckStarted();
        void ComplianceCheckFinished();
        void ProcessStarted();
        void ProcessFileStarted(string shortFileName);
        void ParsingRecordIsFinished(string recordCount);
        void ProcessRecordIsFinished(int percentOfFileDone, string time);
        void ProcessFileFinished(string fileCount);
        void ProcessFinished(string status);
        void FileSelected(string shortFileName);
        void DirectorySelected();
    }
}
