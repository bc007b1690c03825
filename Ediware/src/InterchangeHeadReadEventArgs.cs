/*
 * Carries one ISA element and its number, raised per element through OnInterchangeHeadRead.
 */
namespace Ediware
{
    public class InterchangeHeadReadEventArgs : EnvelopeElementEventArgs
    {
        public InterchangeHeadReadEventArgs(int elementId, string element)
            : base(elementId, element)
        {
        }
    }
}
