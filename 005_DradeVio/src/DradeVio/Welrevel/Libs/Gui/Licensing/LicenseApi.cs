/*
 * Describes one route of the license listener: an HTTP method, a lowercase path prefix, and the
 * handler that fills in and returns the response.
 */
using System;
using System.Net;

namespace DradeVio.Welrevel.Libs.Gui.Licensing
{
    internal class LicenseApi
    {
        private string _method;
        /// <summary>
        /// Compared as a prefix against the lowercased request path with slashes trimmed, so it
        /// must be written in lowercase.
        /// </summary>
        private string _url;
        private Func<HttpListenerRequest, HttpListenerResponse, HttpListenerResponse> _func;
        public string Method
        {
            get => _method;
            set => _method = value;
        }
        public string Url
        {
            get => _url;
            set => _url = value;
        }
        public Func<HttpListenerRequest, HttpListenerResponse, HttpListenerResponse> Func
        {
            get => _func;
            set => _func = value;
        }
    }
}
