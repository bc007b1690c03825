/*
 * Checks that a line written by LogUtil.LogEvent appears in FrmViewLog's text box, with the
 * program's data folder moved aside for the test and then restored, along with
 * LogUtil.FormIsVisible.
 */
using System;
using System.IO;
using System.Windows.Forms;
using HIPAAUtilities;
using Security.Tests.Master999;
using Xunit;

namespace Security.Tests.Utilities
{
    public class FrmViewLogTests
    {
        [Fact]
        public void TheDailyLogShowsWhatLogUtilWroteBesideTheProgram()
        {
            // Without the program's data folder LogUtil writes to Logs beside the program.
            var dataFolder = Master999Env.ProgramData(typeof(LogUtil));
            var aside = dataFolder + ".aside";
            if (Directory.Exists(dataFolder)) Directory.Move(dataFolder, aside);
            var visible = LogUtil.FormIsVisible;
            try
            {
                // A fresh Guid makes the line unique, so the Contains check cannot pass on a line
                // left by an earlier run.
                var line = "daily log line " + Guid.NewGuid();
                LogUtil.FormIsVisible = false;
                new LogUtil().LogEvent(line);

                using (var form = new FrmViewLog("", ""))
                {
                    Assert.Contains(line, ((TextBox)form.Controls.Find("txtLog", true)[0]).Text);
                }
            }
            finally
            {
                LogUtil.FormIsVisible = visible;
                // The folder is moved back only if it was moved aside, so a machine that had no
                // data folder still has none.
                if (Directory.Exists(aside)) Directory.Move(aside, dataFolder);
            }
        }
    }
}
