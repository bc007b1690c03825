// Stand-in for the Edidev FREDI SEF framework (commercial, not served): the error a document step throws.
using System;

namespace Edidev.FrameworkEDI
{
    public class ediException : Exception
    {
        public ediException(string message) : base(message)
        {
        }
    }
}
