/*
 * Wraps one drawing step for a record and remembers once it has succeeded, so repeated calls
 * resume at the first unfinished segment.
 */
using DynamicArrayNamespace;
using System;
using System.Collections.Generic;

namespace HIPAAUtilities.Print
{
    public class PrintSegment
    {
        private bool _printed;
        private readonly Func<DynamicArray, bool> _method;

        public PrintSegment(Func<DynamicArray, bool> method)
        {
            _method = method;
            _printed = false;
        }

        public bool Print(DynamicArray currentItem)
        {
            if (_printed)
            {
                return true;
            }

            // A true result is remembered; false means the step runs again on the next call.
            _printed = _method.Invoke(currentItem);

            return _printed;
        }

        public static bool PrintSegments(IEnumerable<PrintSegment> segments, DynamicArray record)
        {
            foreach (var segment in segments)
            {
                // For segments A, B and C: if A succeeds and B fails, false is returned, and the
                // next call skips A and retries B.
                if (!segment.Print(record))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
