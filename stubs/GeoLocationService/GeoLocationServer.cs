// Stands in for the public geolocation web service that IpLocator.Response.GetIpLocation asks
// (freegeoip.net: GET /xml/{address} answers a <Response> element with the address's country,
// region, city, postal code and coordinates). It answers the same path on this machine, computing
// the reply from the address ranges in ranges.csv; an address in no range gets only its Ip.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace GeoLocationService
{
    public sealed class GeoLocationServer : IDisposable
    {
        private static readonly string[] Fields = { "CountryCode", "CountryName", "RegionCode", "RegionName", "City", "ZipCode", "Latitude", "Longitude", "MetroCode", "AreaCode" };
        private readonly HttpListener listener = new HttpListener();
        private readonly List<string[]> ranges = new List<string[]>();

        /// <summary>Reads the range table and starts answering at the prefix (e.g. http://127.0.0.1:8080/).</summary>
        public GeoLocationServer(string prefix, string tablePath)
        {
            foreach (string line in File.ReadAllLines(tablePath))
            {
                if (line.Trim().Length > 0 && !line.StartsWith("#"))
                {
                    ranges.Add(line.Split(','));
                }
            }
            listener.Prefixes.Add(prefix);
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        /// <summary>The table shipped beside this assembly.</summary>
        public static string DefaultTablePath
        {
            get { return Path.Combine(Path.GetDirectoryName(new Uri(typeof(GeoLocationServer).Assembly.CodeBase).LocalPath), "ranges.csv"); }
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception ex) when (ex is ObjectDisposedException || ex is HttpListenerException || ex is InvalidOperationException)
            {
                return;
            }
            string path = context.Request.Url.AbsolutePath;
            IPAddress address;
            byte[] body = new byte[0];
            if (path.StartsWith("/xml/") && IPAddress.TryParse(path.Substring(5).TrimEnd('/'), out address) && address.AddressFamily == AddressFamily.InterNetwork)
            {
                body = Encoding.UTF8.GetBytes(Lookup(address));
                context.Response.ContentType = "application/xml";
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        /// <summary>The reply for an address: the fields of the first range that holds it.</summary>
        public string Lookup(IPAddress address)
        {
            uint number = ToNumber(address);
            string[] row = ranges.Find(r => ToNumber(IPAddress.Parse(r[0])) <= number && number <= ToNumber(IPAddress.Parse(r[1])));
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                writer.WriteStartElement("Response");
                writer.WriteElementString("Ip", address.ToString());
                for (int i = 0; i < Fields.Length; i++)
                {
                    writer.WriteElementString(Fields[i], row != null && i + 2 < row.Length ? row[i + 2] : "");
                }
                writer.WriteEndElement();
            }
            return text.ToString();
        }

        private static uint ToNumber(IPAddress address)
        {
            byte[] bytes = address.GetAddressBytes();
            return (uint)bytes[0] << 24 | (uint)bytes[1] << 16 | (uint)bytes[2] << 8 | bytes[3];
        }

        public void Dispose()
        {
            listener.Close();
        }

        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8080/";
            using (new GeoLocationServer(prefix, args.Length > 1 ? args[1] : DefaultTablePath))
            {
                Console.WriteLine("Answering " + prefix + "xml/{address}; press Enter to stop.");
                Console.ReadLine();
            }
        }
    }
}
