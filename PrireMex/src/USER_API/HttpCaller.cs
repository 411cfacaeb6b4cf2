/*
 * Sends one HTTP GET and returns the response body decoded with code page 949, with line feeds
 * removed. Any failure gives String.Empty, so a caller cannot tell a failure from an empty body.
 */
using System;
using System.Text;

using System.IO;
using System.Net;

namespace USER_API
{
    class HttpCaller
    {
        private readonly string GET_METHOD = "GET";

        public string HttpGet(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Method = GET_METHOD;

                Encoding encode = Encoding.GetEncoding(949);
                StreamReader myreader = new StreamReader(request.GetResponse().GetResponseStream(), encode);
                string responseText = myreader.ReadToEnd();
                // Only \n is removed, so any \r characters stay in the text.
                responseText = responseText.Replace("\n", "");
                myreader.Close();

                return responseText;
            }
            catch
            {
                // This also covers error status codes, which GetResponse raises as WebException.
                return String.Empty;
            }
        }
    }
}
