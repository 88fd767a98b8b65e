/*
 * Carries the sender, target, group and message text of a received message as event data for
 * handlers; each is a plain settable string with no checks.
 */
using System;

namespace SelbeDor.Im
{
	public class ReceiveMessageEventArgs : EventArgs
	{
		private string _sender;
		private string _target;
		private string _group;
		private string _message;

		public string Sender
		{
			get { return _sender; }
			set { _sender = value; }
		}

		public string Target
		{
			get { return _target; }
			set { _target = value; }
		}

		public string Group
		{
			get { return _group; }
			set { _group = value; }
		}

		public string Message
		{
			get { return _message; }
			set { _message = value; }
		}

		/// <summary>
		/// Leaves all four properties null, so callers set them through the property setters.
		/// </summary>
		public ReceiveMessageEventArgs()
		{ }

		public ReceiveMessageEventArgs(string sender, string message)
		{ }
	}
}
