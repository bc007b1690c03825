/*
 * Carries the record a form has just printed to RecordIsPrinted handlers.
 */
using DynamicArrayNamespace;
using System;

namespace HIPAAUtilities.Print
{
    public class RecordPrintedEventArgs : EventArgs
    {
        public DynamicArray Record;

        public RecordPrintedEventArgs(DynamicArray record)
        {
            Record = record;
        }
    }
}
