using log4net;
using System;
using System.Runtime.InteropServices;


namespace AliBee.WebService
{
    public class DnsEx
    {
        /// <summary>
        /// Returns 0 on success and a Win32 error code otherwise. A list returned through
        /// ppQueryResults belongs to the caller and must be freed with DnsRecordListFree.
        /// </summary>
        [DllImport("dnsapi", EntryPoint = "DnsQuery_W", CharSet = CharSet.Unicode, ExactSpelling = true, SetLastError = true)]
        private static extern int DnsQuery([MarshalAs(UnmanagedType.VBByRefStr)] ref string pszName, QueryTypes wType, QueryOptions options, [In] int aipServers, ref IntPtr ppQueryResults, [In] int pReserved);

        [DllImport("dnsapi", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern void DnsRecordListFree(IntPtr pRecordList, [In] int FreeType);

        /// <summary>
        /// Sequential layout mirrors the native DNS record header followed by its MX data. Field
        /// order and sizes must not change. pNext links to the next record.
        /// </summary>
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
            /// <summary>
            /// Points to the mail host name in native memory. Read it before the record list is
            /// freed.
            /// </summary>
            public IntPtr pNameExchange;
            /// <summary>
            /// Mail senders try lower preference values first.
            /// </summary>
            public short wPreference;
            /// <summary>
            /// Padding that keeps this struct the same size as the native record.
            /// </summary>
            public short Pad;
        }

        /// <summary>
        /// These are bit flags with the native DNS API values and may be combined with |.
        /// </summary>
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
            /// <summary>
            /// 15 is the MX record type number defined by the DNS standard.
            /// </summary>
            DNS_TYPE_MX = 15
        }

        public static string[] GetMxRecords(string domain)
        {
            return null;
        }

        public static string GetWhoisInfo(string strDomain)
        {
            return null;
        }

        public static string GetWhoisInfo(string server, string strDomain)
        {
            return null;
        }

        /// <summary>
        /// 获取域名
        /// </summary>
        public static string GetDomain(string url)
        {
            return null;
        }


    }
}
