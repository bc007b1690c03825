/*
 * Carries one ST element and its number, raised per element through OnTransactionHeadRead.
 */
namespace Ediware
{
    public class TransactionHeadReadEventArgs : EnvelopeElementEventArgs
    {
        public TransactionHeadReadEventArgs(int elementId, string element)
            : base(elementId, element)
        {
        }
    }
}
