/*
 * Turns a catalog load failure into the message shown to the user. A WebException is wrapped so
 * that the connectivity hint replaces its raw message, and the original stays as the inner
 * exception.
 */
using System;
using Caliburn.Micro;

namespace MainApp.ViewModels
{
    class CatalogLoadFailedViewModel : Screen
    {
        private readonly Exception _exception;

        public CatalogLoadFailedViewModel(Exception exception)
        {
            if (exception is System.Net.WebException)
            {
                exception = new InvalidOperationException("Please make sure your computer is connected to the internet.", exception);
            }

            _exception = exception;
        }

        public string ErrorText
        {
            get{ return _exception.Message; }
        }
    }
}
