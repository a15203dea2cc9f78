/*
 * Stand-in for the two outside geocoding services that shapeMove calls (Yahoo! の
 * ジオコーダ API と Google の Geocoding API), which this machine cannot reach.
 * It is not either service: it listens with HttpListener on 127.0.0.1 at the port given on the
 * command line and geocodes from an address table (CSV, UTF-8: 住所,緯度,経度,一致レベル),
 * answering with the longest table address that is a prefix of the query.
 *   GET /geocode/V2/geoCoder?appid=…&query=<住所>&output=json  → Yahoo 形式
 *   GET /maps/api/geocode/json?key=…&address=<住所>             → Google 形式
 * 使い方: mono geocoder.exe <port> <address.csv>
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Newtonsoft.Json.Linq;

namespace geocoder
{
    internal static class Program
    {
        // 住所表の１行
        private struct stEntry
        {
            public string address;
            public double lat;
            public double lon;
            public string level;
        }

        private static List<stEntry> m_entries = new List<stEntry>();

        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: geocoder.exe <port> <address.csv>");
                return -1;
            }
            foreach (string line in File.ReadAllLines(args[1], Encoding.UTF8))
            {
                string[] cols = line.Split(',');
                if (cols.Length < 4)
                    continue;
                m_entries.Add(new stEntry
                {
                    address = cols[0].Trim(),
                    lat = double.Parse(cols[1], CultureInfo.InvariantCulture),
                    lon = double.Parse(cols[2], CultureInfo.InvariantCulture),
                    level = cols[3].Trim()
                });
            }

            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + int.Parse(args[0]) + "/");
            listener.Start();
            Console.WriteLine("listening on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.ToString());
                    context.Response.StatusCode = 500;
                    context.Response.Close();
                }
            }
        }

        // 要求のパスでどちらのサービスかを判断して答える
        private static void answer(HttpListenerContext context)
        {
            Dictionary<string, string> query = parseQuery(context.Request.Url.Query);
            string path = context.Request.Url.AbsolutePath;
            JObject result;
            string value;
            // The appid, key and output parameters are never checked here, unlike both real
            // services, which refuse a request without a valid key.
            if (path == "/geocode/V2/geoCoder" && query.TryGetValue("query", out value))
            {
                JArray features = new JArray();
                int index = find(value);
                if (index >= 0)
                {
                    stEntry e = m_entries[index];
                    features.Add(new JObject(
                        new JProperty("Property", new JObject(new JProperty("AddressMatchingLevel", e.level))),
                        new JProperty("Geometry", new JObject(new JProperty("Coordinates",
                            e.lon.ToString("R", CultureInfo.InvariantCulture) + "," + e.lat.ToString("R", CultureInfo.InvariantCulture))))));
                }
                result = new JObject(new JProperty("Feature", features));
            }
            else if (path == "/maps/api/geocode/json" && query.TryGetValue("address", out value))
            {
                JArray results = new JArray();
                int index = find(value);
                if (index >= 0)
                {
                    stEntry e = m_entries[index];
                    results.Add(new JObject(new JProperty("geometry", new JObject(new JProperty("location",
                        new JObject(new JProperty("lat", e.lat), new JProperty("lng", e.lon)))))));
                }
                // Only a results array is sent, with no status field, unlike the Google Geocoding
                // API, whose JSON always carries a status such as OK or ZERO_RESULTS.
                result = new JObject(new JProperty("results", results));
            }
            else
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            byte[] body = Encoding.UTF8.GetBytes(result.ToString());
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        // 問い合わせ住所の先頭に一致する最長の住所表の行（無ければ -1）
        private static int find(string address)
        {
            int found = -1;
            for (int i = 0; i < m_entries.Count; i++)
            {
                string a = m_entries[i].address;
                if (a.Length > 0 && address.StartsWith(a, StringComparison.Ordinal)
                    && (found < 0 || a.Length > m_entries[found].address.Length))
                    found = i;
            }
            return found;
        }

        private static Dictionary<string, string> parseQuery(string query)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in query.TrimStart('?').Split('&'))
            {
                int pos = pair.IndexOf('=');
                if (pos > 0)
                    values[Uri.UnescapeDataString(pair.Substring(0, pos))] = Uri.UnescapeDataString(pair.Substring(pos + 1).Replace('+', ' '));
            }
            return values;
        }
    }
}
