/*
 * Event data carrying one URL string, set by the constructor or through Url.
 */
using System;

namespace SelbeDor.Web
{
	public class HttpResponseEventArgs : EventArgs
	{
		private string _url;

		public string Url
		{
			get
			{
				return this._url;
			}
			set
			{
				this._url = value;
			}
		}

		public HttpResponseEventArgs()
		{
		}

		public HttpResponseEventArgs(string url)
		{
			this._url = url;
		}
	}
}
