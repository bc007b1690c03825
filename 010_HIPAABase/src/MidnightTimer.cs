using System;
using System.Threading;

namespace HIPAABase
{
    /// <summary>
    /// Raises TimeReached at each local midnight; the timer is re-armed after every firing.
    /// </summary>
    internal class MidnightTimer : IMidnightTimer
    {
        private Timer _timer;

        public event TimeReachedEventHandler TimeReached;

        public void Start()
        {
            _timer = new Timer(OnTimer, null, TimeToMidnight(), Timeout.InfiniteTimeSpan);
        }

        private static TimeSpan TimeToMidnight()
        {
            return DateTime.Today.AddDays(1) - DateTime.Now;
        }

        private void OnTimer(object state)
        {
            TimeReached?.Invoke(DateTime.Now);
            _timer.Change(TimeToMidnight(), Timeout.InfiniteTimeSpan);
        }
    }
}
