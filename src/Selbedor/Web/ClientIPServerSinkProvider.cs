/*
 * Puts a ClientIPServerSink in front of the sink made by the next provider in a remoting server
 * channel's provider chain. The next provider is set either by the constructor's "next" property
 * or by the Next setter. Both GetChannelData and CreateSink pass through to it, so one of the two
 * must have set it before the channel calls them.
 */
namespace SelbeDor.Web
{
    using System;
    using System.Collections;
    using System.Runtime.Remoting.Channels;

    public class ClientIPServerSinkProvider : IServerChannelSinkProvider
    {
        private IServerChannelSinkProvider next;

        public ClientIPServerSinkProvider()
        {
        }

        public ClientIPServerSinkProvider(IDictionary properties, ICollection providerData){
            if (properties != null){
                foreach (DictionaryEntry entry in properties){
                    // Only the "next" property is read, with case ignored: the type of the provider
                    // that follows, made the way a channel makes providers; every other property is
                    // skipped.
                    if (string.Compare((string) entry.Key, "next", StringComparison.OrdinalIgnoreCase) == 0){
                        this.next = (IServerChannelSinkProvider) Activator.CreateInstance(Type.GetType((string) entry.Value, true), new object[] { null, providerData });
                    }
                }
            }
        }

        public void GetChannelData(IChannelDataStore channelData)
        {
            // Channel data comes only from the next provider; this provider adds none of its own.
            this.next.GetChannelData(channelData);
        }

        public IServerChannelSink CreateSink(IChannelReceiver channel)
        {
            // The next provider's sink is built first, then wrapped, so the ClientIPServerSink
            // sits ahead of it in the chain.
            IServerChannelSink sink1 = this.next.CreateSink(channel);
            return new ClientIPServerSink(sink1);
        }

        public IServerChannelSinkProvider Next
        {
            get
            {
                return this.next;
            }
            set
            {
                this.next = value;
            }
        }
    }
}
