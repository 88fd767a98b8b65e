/*
 * Domain lookups for mail: MX hosts from a configured DNS server through the DnsClient library,
 * whois text over a plain TCP socket, and reduction of an address to its host. Servers come from
 * app settings as host:port, with a default port when the port is left out.
 */
using log4net;
using System;
using System.Runtime.InteropServices;


namespace AliBee.WebService
{
    public class DnsEx
    {
        [DllImport("dnsapi", EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        private static extern int DnsQuery([MarshalAs(UnmanagedType.VBByRefStr)] ref string pszName, QueryTypes wType, QueryOptions options, [In] int aipServers, ref IntPtr ppQueryResults, [In] int pReserved);

        [DllImport("dnsapi", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void DnsRecordListFree(IntPtr pRecordList, [In] int FreeType);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct MXRecord
        {
            public IntPtr pNext;
            public string pName;
            public short wType;
            public short wDataLength;
            public int flags;
            public int dwTtl;
            public int dwReserved;
            public IntPtr pNameExchange;
            public short wPreference;
            public short Pad;
        }

        private enum QueryOptions
        {
            DNS_QUERY_ACCEPT_TRUNCATED_RESPONSE = 1,
            DNS_QUERY_BYPASS_CACHE = 8,
            DNS_QUERY_DONT_RESET_TTL_VALUES = 1048576,
            DNS_QUERY_NO_HOSTS_FILE = 64,
            DNS_QUERY_NO_LOCAL_NAME = 32,
            DNS_QUERY_NO_NETBT = 128,
            DNS_QUERY_NO_RECURSION = 4,
            DNS_QUERY_NO_WIRE_QUERY = 16,
            DNS_QUERY_RESERVED = -16777216,
            DNS_QUERY_RETURN_MESSAGE = 512,
            DNS_QUERY_STANDARD = 0,
            DNS_QUERY_TREAT_AS_FQDN = 4096,
            DNS_QUERY_USE_TCP_ONLY = 2,
            DNS_QUERY_WIRE_ONLY = 256
        }

        private enum QueryTypes
        {
            DNS_TYPE_MX = 15
        }

        /// <summary>
        /// The domain's mail hosts, the most preferred first, from the DNS server of the
        /// program's settings (DnsServer, host:port).
        /// </summary>
        public static string[] GetMxRecords(string domain)
        {
            // The cache is off and the timeout is 5 seconds, so each call asks the server afresh;
            // the DnsServer setting must hold an IP address, with port 53 by default.
            var client = new DnsClient.LookupClient(new DnsClient.LookupClientOptions(ServerSetting("DnsServer", 53)) { UseCache = false, Timeout = TimeSpan.FromSeconds(5) });
            var result = client.Query(domain, DnsClient.QueryType.MX);
            // Only MX answers are kept; any other record in the answer section is dropped.
            var records = new System.Collections.Generic.List<DnsClient.Protocol.MxRecord>(System.Linq.Enumerable.OfType<DnsClient.Protocol.MxRecord>(result.Answers));
            // Lower preference comes first, e.g. 10 before 20; equal preferences may come in
            // either order, since List.Sort is unstable.
            records.Sort((a, b) => a.Preference.CompareTo(b.Preference));
            // The trailing root dot is cut, so mx.a.com. becomes mx.a.com; no MX answers give an
            // empty array.
            return records.ConvertAll(r => r.Exchange.Value.TrimEnd('.')).ToArray();
        }

        /// <summary>
        /// The whois text of the domain, from the whois server of the program's settings
        /// (WhoisServer, host:port).
        /// </summary>
        public static string GetWhoisInfo(string strDomain)
        {
            // The WhoisServer setting is passed as it stands to the overload below.
            return GetWhoisInfo(X.CommLib.Configs.ConfigExtends.AppSetting("WhoisServer"), strDomain);
        }

        /// <summary>
        /// Asks the whois server (host, or host:port; port 43 where none is given) of the domain.
        /// </summary>
        public static string GetWhoisInfo(string server, string strDomain)
        {
            string[] parts = server.Split(':');
            // whois.a.com:4343 connects to port 4343 and whois.a.com to port 43; a port that isn't
            // a number makes int.Parse throw.
            using (var tcp = new System.Net.Sockets.TcpClient(parts[0], parts.Length > 1 ? int.Parse(parts[1]) : 43))
            using (var stream = tcp.GetStream())
            {
                // The query is the domain followed by CRLF in ASCII; the reply is read as UTF-8
                // until the server closes the connection.
                byte[] query = System.Text.Encoding.ASCII.GetBytes(strDomain + "\r\n");
                stream.Write(query, 0, query.Length);
                using (var reader = new System.IO.StreamReader(stream, System.Text.Encoding.UTF8))
                    return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// 获取域名: the host of the address without its www, e.g. http://www.a.com/x gives a.com.
        /// </summary>
        public static string GetDomain(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url.Contains("://") ? url : "http://" + url, UriKind.Absolute, out uri))
                return null;
            string host = uri.Host;
            return host.StartsWith("www.", StringComparison.OrdinalIgnoreCase) ? host.Substring(4) : host;
        }

        private static System.Net.IPEndPoint ServerSetting(string key, int defaultPort)
        {
            string[] parts = X.CommLib.Configs.ConfigExtends.AppSetting(key).Split(':');
            // IPAddress.Parse means the setting needs an IP literal, not a host name; a value
            // ending in :5353 gives port 5353.
            return new System.Net.IPEndPoint(System.Net.IPAddress.Parse(parts[0]), parts.Length > 1 ? int.Parse(parts[1]) : defaultPort);
        }
    }
}
