using System.Collections.Generic;
using HIPAAUtilities;

namespace Security.Tests.Database
{
    /// <summary>A LogUtil that keeps its error messages.</summary>
    public class RecordingLog : LogUtil
    {
        public List<string> Errors { get; } = new List<string>();

        public override void ErrorMessage(string text)
        {
            Errors.Add(text);
        }
    }
}
