/*
 * Event arguments carrying the exception that ended a failed catalog load.
 */
using System;

namespace MainApp.Library
{
    internal class ExceptionEventArgs : EventArgs
    {
        public ExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
