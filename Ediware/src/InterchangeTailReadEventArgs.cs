/*
 * Carries one IEA element and its number, raised per element through OnInterchangeTailRead.
 */
namespace Ediware
{
    public class InterchangeTailReadEventArgs : EnvelopeElementEventArgs
    {
        public InterchangeTailReadEventArgs(int elementId, string element)
            : base(elementId, element)
        {
        }
    }
}
