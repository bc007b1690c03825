using System;
using System.Collections.Generic;
using HIPAAUtilities;

namespace Security.Tests.Utilities
{
    /// <summary>
    /// A command as the programs' commands are built on EdiCommands: each file is one record that
    /// is parsed and then printed, with the events the main form follows.
    /// </summary>
    public class FileCommand : EdiCommands
    {
        public FileCommand(LogUtil log)
        {
            _log = log;
        }

        public List<string> Parsed { get; } = new List<string>();

        public override int RecordsCount => Parsed.Count;

        public override bool Initialize() => NeedToPrintForm && CheckPath();

        public override void Execute()
        {
            if (UseDirectory)
                ProcessEdiDirectory();
            else
                ParseFile();
        }

        public override void Stop(bool auto = false)
        {
            _stopFlag = true;
        }

        protected override void ParseFile()
        {
            InvokeStartParseFile(EventArgs.Empty);
            StartTiming();
            Parsed.Add(ShortFileName);
            InvokeRecordParsingIsReady(EventArgs.Empty);
            CalculateRecordTime();
            InvokeRecordPrintingIsReady(EventArgs.Empty);
            InvokeFileIsReady(EventArgs.Empty);
            if (UseDirectory)
                ProcessFilesInEdiDirectory();
        }
    }
}
