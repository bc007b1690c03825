/*
 * Carries one SE element and its number, raised per element through OnTransactionTailRead.
 */
namespace Ediware
{
    public class TransactionTailReadEventArgs : EnvelopeElementEventArgs
    {
        public TransactionTailReadEventArgs(int elementId, string element)
            : base(elementId, element)
        {
        }
    }
}
