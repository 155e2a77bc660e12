/*
 * Lets callers read the Error of any reply, while the generic form adds the typed Response.
 */
using System;

namespace TalbeDex.UI.Windows.Domain.Repository.Response
{
    public interface IRequestResponse
    {
        Exception Error { get; }
    }
    public interface IRequestResponse<T> : IRequestResponse
    {
        T Response { get; }
    }
}
