using System;
using System.Net;

namespace TalbeDex.UI.Windows.Exceptions
{
    /// <summary>
    /// An HTTP error answer of the server whose body could not be read as an error object.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(string message, string statusDescription, HttpStatusCode statusCode) : base(message)
        {
            StatusDescription = statusDescription;
            StatusCode = statusCode;
        }

        public string StatusDescription { get; private set; }

        public HttpStatusCode StatusCode { get; private set; }
    }
}
