using System;

namespace Ediware
{
    /// <summary>
    /// One element of an envelope segment (ISA/IEA, GS/GE, ST/SE); ElementId n is element n.
    /// </summary>
    public abstract class EnvelopeElementEventArgs : EventArgs
    {
        protected EnvelopeElementEventArgs(int elementId, string element)
        {
            ElementId = elementId;
            Element = element;
        }

        public int ElementId { get; }

        public string Element { get; }
    }
}
