namespace SelbeDor.Web
{
    using System.IO;
    using System.Net;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Messaging;

    /// <summary>
    /// Records the address of the client of each call: the call's code reads it from the call
    /// context under ClientIPAddress.
    /// </summary>
    public class ClientIPServerSink : BaseChannelObjectWithProperties, IServerChannelSink
    {
        public const string ClientIPAddressKey = "ClientIPAddress";

        private readonly IServerChannelSink _next;

        public ClientIPServerSink(IServerChannelSink next)
        {
            _next = next;
        }

        public IServerChannelSink NextChannelSink
        {
            get { return _next; }
        }

        public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders,
            Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
        {
            // The transport puts the caller's IPAddress in the request headers; when it is
            // missing, null is stored.
            var address = requestHeaders[CommonTransportKeys.IPAddress] as IPAddress;
            // Stored before the call is passed on, so the call's code can read it while it runs.
            CallContext.SetData(ClientIPAddressKey, address == null ? null : address.ToString());
            // The request goes on unchanged, and the response comes from the next sink.
            return _next.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
        }

        public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
        {
            // Nothing is added to a response, so an asynchronous one is passed on as it is.
            sinkStack.AsyncProcessResponse(msg, headers, stream);
        }

        public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
        {
            // Null means this sink supplies no stream of its own.
            return null;
        }
    }
}
