/*
 * Carries one GS element, raised once per element through OnGroupHeadRead.
 */
namespace Ediware
{
    public class GroupHeadReadEventArgs : EnvelopeElementEventArgs
    {
        public GroupHeadReadEventArgs(int elementId, string element)
            : base(elementId, element)
        {
        }
    }
}
