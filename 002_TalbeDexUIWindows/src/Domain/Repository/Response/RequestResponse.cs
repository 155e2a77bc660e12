/*
 * Outcome of a repository call. Error can only be set from this assembly or from subclasses, and
 * the generic form adds the typed Response.
 */
using System;

namespace TalbeDex.UI.Windows.Domain.Repository.Response
{
    public class RequestResponse : IRequestResponse
    {
        /// <summary>
        /// Callers can read Error but cannot assign it from outside the assembly.
        /// </summary>
        public Exception Error { get; protected internal set; }
    }

    public class RequestResponse<T> : RequestResponse, IRequestResponse<T>
    {
        public T Response { get; set; }
    }
}
