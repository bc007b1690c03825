using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Xunit.Sdk;

// The tests open WinForms windows and message boxes and share the registry, so they run one at a time,
// all on one thread: Mono hands every posted callback to the thread that made the first control.
[assembly: CollectionBehavior(DisableTestParallelization = true, MaxParallelThreads = 1)]
[assembly: Security.Tests.WinFormsOnTheTestsThread]

namespace Security.Tests
{
    /// <summary>
    /// Mono posts every WinForms callback (a BackgroundWorker's end, BeginInvoke) to one hidden control of its
    /// synchronization context, made on the thread of the first control. A test that ends before work it started
    /// (the licence's check on the server) makes xunit go on with the next tests on another pool thread, where
    /// those callbacks would never come; so before each test that control is made again on the test's thread.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class WinFormsOnTheTestsThread : BeforeAfterTestAttribute
    {
        private static readonly FieldInfo InvokeControl =
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);

        public override void Before(MethodInfo methodUnderTest)
        {
            var context = SynchronizationContext.Current;
            if (((Control)InvokeControl.GetValue(null)).InvokeRequired)
            {
                var control = new Control();
                control.CreateControl();
                InvokeControl.SetValue(null, control);
            }
            SynchronizationContext.SetSynchronizationContext(context);
        }
    }
}
