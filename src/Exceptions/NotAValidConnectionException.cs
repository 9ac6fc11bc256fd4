/*
 * Exception that OnTheFlyValidation throws to refuse a connection. Its message holds the rule's
 * reason, or is empty when no rule matched the combination.
 */
using System;
using System.Runtime.Serialization;

namespace URMLAddin.Exceptions
{
    public class NotAValidConnectionException : Exception
    {

        public NotAValidConnectionException() { }
        public NotAValidConnectionException(string message) : base (message) { }
        public NotAValidConnectionException(string message, Exception inner) : base(message, inner) { }
        protected NotAValidConnectionException(SerializationInfo info, StreamingContext context) { }

    }
}
