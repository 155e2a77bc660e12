namespace TalbeDex.UI.Windows.Domain.Model
{
    using System;

    /// <summary>
    /// ErrorMOD.<br />
    ///
    /// Defines error messages thrown by webapi.
    /// </summary>
    public class ErrorMOD
    {
        /// <summary>
        /// The success message
        /// </summary>
        private String _success;

        /// <summary>
        /// The error message
        /// </summary>
        private String _error;

        /// <summary>
        /// Gets or sets the success.
        /// </summary>
        /// <value>
        /// The success.
        /// </value>
        public String Success
        {
            // Plain holder for a server reply; either message can be null when the server leaves
            // it out.
            get { return _success; }
            set { _success = value; }
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>
        /// The error.
        /// </value>
        public String Error
        {
            // No validation or notification happens here; the bound view is not told when Error
            // changes.
            get { return _error; }
            set { _error = value; }
        }
    }
}
