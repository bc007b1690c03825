/*
 * Carries one GE element, raised once per element through OnGroupTailRead.
 */
namespace Ediware
{
    public class GroupTailReadEventArgs : EnvelopeElementEventArgs
    {
        public GroupTailReadEventArgs(int elementId, string element)
            : base(elementId, element)
        {
        }
    }
}
