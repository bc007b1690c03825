/*
 * An exception type that carries only a message and derives from ApplicationException.
 */
using System;

namespace EDI_Exchange.Classes
{
    public class AbortProcessingException : System.ApplicationException
    {
        public AbortProcessingException(string message) : base(message) { }
    }
}
