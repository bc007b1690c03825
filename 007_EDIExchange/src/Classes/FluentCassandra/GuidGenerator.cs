using System;
using System.Security.Cryptography;

namespace EDI_Exchange.Classes.FluentCassandra
{
    /// <summary>
    /// Time-based (version 1, RFC 4122) GUIDs: 100-nanosecond intervals since 15 October 1582, a
    /// random clock sequence and a random node; two calls never give the same time.
    /// </summary>
    public static class GuidGenerator
    {
        private static readonly DateTime GregorianCalendarStart = new DateTime(1582, 10, 15, 0, 0, 0, DateTimeKind.Utc);
        private static readonly byte[] ClockSequenceAndNode = new byte[8];
        private static readonly object LockTicks = new object();
        private static long _lastTicks;

        static GuidGenerator()
        {
            using (var random = RandomNumberGenerator.Create())
            {
                random.GetBytes(ClockSequenceAndNode);
            }
            // variant 10xx in the clock sequence, multicast bit set in a random node
            ClockSequenceAndNode[0] = (byte)((ClockSequenceAndNode[0] & 0x3F) | 0x80);
            ClockSequenceAndNode[2] |= 0x01;
        }

        public static Guid GenerateTimeBasedGuid()
        {
            long ticks;
            lock (LockTicks)
            {
                ticks = Math.Max((DateTime.UtcNow - GregorianCalendarStart).Ticks, _lastTicks + 1);
                _lastTicks = ticks;
            }
            return new Guid((int)(ticks & 0xFFFFFFFF), (short)((ticks >> 32) & 0xFFFF),
                (short)(((ticks >> 48) & 0x0FFF) | 0x1000), ClockSequenceAndNode);
        }
    }
}
