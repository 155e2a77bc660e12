using System;

namespace TalbeDex.UI.Windows.Domain.Model.Exceptions
{
    /// <summary>
    /// The server has card transactions disabled. CatastropheUrl, when set, is the online payment
    /// page offered instead.
    /// </summary>
    public class CatastropheException : Exception
    {
        public CatastropheException(string message, string catastropheUrl) : base(message)
        {
            CatastropheUrl = catastropheUrl;
        }

        public string CatastropheUrl { get; private set; }
    }
}
