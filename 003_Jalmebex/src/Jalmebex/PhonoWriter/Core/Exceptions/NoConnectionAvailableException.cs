/*
 * A plain Exception subclass with no state of its own, forwarding the four standard constructor
 * shapes to the base class.
 */
using System;
using System.Runtime.Serialization;

namespace Jalmebex.PhonoWriter.Core.Exceptions
{
    [Serializable]
    public class NoConnectionAvailableException : Exception
    {

        public NoConnectionAvailableException()
        {
        }

        public NoConnectionAvailableException(string message) : base(message)
        {
        }

        public NoConnectionAvailableException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Deserialization constructor; the base class restores everything, since this type adds no
        /// fields to save.
        /// </summary>
        protected NoConnectionAvailableException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
