/*
 * Wraps a section-printing delegate so that it runs until it first returns true. After that, Print
 * returns true without calling the delegate again.
 */
using System;
using DynamicArrayNamespace;

namespace HIPAAEligibility.Classes
{
    public class PrintSegment
    {
        private bool _printed;
        private readonly Func<DynamicArray,bool> _method;
        public PrintSegment(Func<DynamicArray,bool> method)
        {
            _method = method;
            _printed = false;
        }

        public bool Print(DynamicArray currentItem)
        {
            if (_printed) return true;

            _printed = _method.Invoke(currentItem);
            return _printed;
        }


    }
}
