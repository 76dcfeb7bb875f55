/*
 * Wraps HttpWebRequest for sending POST and GET requests and reading the response. Every Post
 * overload ends in the overload that takes headers, cookies and a byte body. The top-level string
 * overloads encode the body as ASCII, the nested POST helpers as UTF-8, and absent headers or
 * cookies are passed as null. The nested POST and GET classes only choose a content type and an
 * encoding. Responses are handed back open, and GetBody reads one as text.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;

namespace TreadReader.Helpers
{
    public static class HTTP
    {
        public static HttpWebResponse Post(string URL, string contentType, WebHeaderCollection header, string sendData)
        {
            // Encoding.ASCII turns each non-ASCII character into '?', so only ASCII text passes
            // through these string overloads unchanged.
            return HTTP.Post(URL, contentType, header, null, System.Text.Encoding.ASCII.GetBytes(sendData));
        }

        public static HttpWebResponse Post(string URL, string contentType, string sendData)
        {
            return HTTP.Post(URL, contentType, System.Text.Encoding.ASCII.GetBytes(sendData));
        }

        public static HttpWebResponse Post(string URL, string contentType, byte[] sendData)
        {
            return HTTP.Post(URL, contentType, null, null, sendData);
        }

        public static HttpWebResponse Post(string URL, string contentType, WebHeaderCollection header, CookieCollection cookies, string sendData)
        {
            return HTTP.Post(URL, contentType, header, cookies, System.Text.Encoding.ASCII.GetBytes(sendData));
        }

        /// <summary>
        /// Sends sendData as the request body and returns the response. When headers are given,
        /// they replace the request's header collection as a whole. When cookies are given, they go
        /// into a new CookieContainer. Gzip or deflate response bodies are decompressed
        /// automatically.
        /// </summary>
        public static HttpWebResponse Post(string URL, string contentType, WebHeaderCollection header, CookieCollection cookies, byte[] sendData)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            request.UserAgent = @"Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/90.0.4430.93 Safari/537.36 OPR/76.0.4017.123";
            request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;

            request.Method = "POST";

            if (header != null)
            {
                request.Headers = header;
            }

            if (cookies != null)
            {
                request.CookieContainer = new CookieContainer();
                request.CookieContainer.Add(cookies);
            }

            request.ContentLength = sendData.Length;
            // This is set after Headers is assigned, so it takes the place of any Content-Type
            // held in the supplied collection.
            request.ContentType = contentType;

            // The whole body is written before GetResponse is called, and the request stream stays
            // open until a response arrives or the call throws.
            using (System.IO.Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(sendData, 0, sendData.Length);
                requestStream.Flush();

                try
                {
                    return (HttpWebResponse)request.GetResponse();
                }
                catch (WebException ex) //Something wrong with response?
                {
                    // GetResponse throws WebException for HTTP error statuses as well as for
                    // network failures. When no response exists, for example because the
                    // connection failed, the original exception is rethrown unchanged.
                    if (ex.Response == null)
                        throw;

                    // The error body is read and becomes the message of a new WebException. That
                    // exception keeps the original as its inner exception, along with the same
                    // status and response, but that response's stream has already been consumed
                    // here.
                    using (var stream = new StreamReader(ex.Response.GetResponseStream()))
                        throw new WebException(stream.ReadToEnd(), ex, ex.Status, ex.Response);
                }
            }
        }


        public static HttpWebResponse Post(string URL, string contentType, WebHeaderCollection header, byte[] sendData)
        {
            return HTTP.Post(URL, contentType, header, null, sendData);
        }

        /// <summary>
        /// Builds a GET with a fixed browser-like user agent that differs from the one Post sends,
        /// plus the given content type and header collection. Any WebException from GetResponse
        /// propagates as is, without the error-body handling that Post does.
        /// </summary>
        public static HttpWebResponse Get(string URL, string contentType, WebHeaderCollection header)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
            request.UserAgent = @"Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; .NET CLR 1.1.4322; .NET CLR 2.0.50727)";
            request.AutomaticDecompression = DecompressionMethods.Deflate | DecompressionMethods.GZip;
            request.Method = "GET";
            request.ContentType = contentType;
            request.Headers = header;

            return (HttpWebResponse)request.GetResponse();
        }

        /// <summary>
        /// Reads the whole response stream as text using StreamReader's default, which is UTF-8
        /// unless a byte-order mark indicates another encoding.
        /// </summary>
        public static string GetBody(HttpWebResponse response)
        {
            return new StreamReader(response.GetResponseStream()).ReadToEnd();
        }

        /// <summary>
        /// Helpers that encode string bodies as UTF-8, choose a content type and call the Post
        /// overload that takes headers and bytes.
        /// </summary>
        public static class POST
        {
            public static HttpWebResponse Json(string URL, WebHeaderCollection header, string JSON)
            {
                return HTTP.Post(URL, @"application/json", header, System.Text.Encoding.UTF8.GetBytes(JSON));
            }

            public static HttpWebResponse Plain(string URL, WebHeaderCollection header, string data)
            {
                return HTTP.Post(URL, @"text/html; charset=utf-8", header, System.Text.Encoding.UTF8.GetBytes(data));
            }

            /// <summary>
            /// Posts the file at path as the body, with a content type chosen from its extension
            /// (png, gif, jpg or jpeg, svg) and always followed by "; charset=utf-8". Example:
            /// photo.JPG is sent as "image/jpeg; charset=utf-8".
            /// </summary>
            public static HttpWebResponse Image(string URL, WebHeaderCollection header, string path)
            {
                string contType = "";

                var format = Path.GetExtension(path).ToLowerInvariant();
                // The extension comparison ignores case and ".jpeg" is matched as JPEG. An
                // unknown extension sends a content type that starts with "; charset=utf-8".
                if (format.Equals(".png"))
                {
                    contType = @"image/png";
                }else if (format.Equals(".gif"))
                {
                    contType = @"image/gif";
                }else if (format.Equals(".jpg") || format.Equals(".jpeg"))
                {
                    contType = @"image/jpeg";
                }else if (format.Equals(".svg"))
                {
                    contType = @"image/svg+xml";
                }

                byte[] imgBytes = { };
                // The file is opened with read, write and delete sharing, so it can be read while
                // another process has it open, and its whole content is loaded into memory.
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read | FileShare.Write | FileShare.Delete))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    imgBytes = br.ReadBytes((int)fs.Length);

                }
                return HTTP.Post(URL, contType + @"; charset=utf-8", header, imgBytes);
            }
        }

        /// <summary>
        /// GET counterparts that only set the content type.
        /// </summary>
        public static class GET
        {
            public static HttpWebResponse Json(string URL, WebHeaderCollection header)
            {
                return HTTP.Get(URL, @"application/json", header);
            }

            public static HttpWebResponse Plain(string URL, WebHeaderCollection header)
            {
                return HTTP.Get(URL, @"text/html; charset=utf-8", header);
            }
        }
    }
}
