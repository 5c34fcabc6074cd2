/*
 * Sends blocking HTTP requests and returns the reply body either as text or as an object
 * deserialized with Json.NET. Most failures come back as "" or null rather than as an exception;
 * the exception is Post<T>, where a deserialization error is not caught. The two GET helpers
 * append a query string built from key/value pairs and wait on HttpClient tasks through .Result.
 * Post sends a UTF-8 JSON body with HttpWebRequest, and Post<T> deserializes what Post returns.
 * NativeApi routes each of its server requests through these methods.
 */
using static CbManager7.Net.Entity;
using Guodao;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace CbManager7.Api
{
    class Http
    {
        /// <summary>
        /// Each value is URL-encoded but keys are left as they are, and the body is returned
        /// whatever the status code. Any exception, including the 25-second timeout, gives "".
        /// Example: ("where","a b") and ("page","1") give url?where=a+b&amp;page=1.
        /// </summary>
        public static string getJSONString(string url, List<KeyValuePair<string, string>> Params = null)
        {

            NetInvoke invoke = new NetInvoke() { method = "get" };
            try
            {
                if (Params != null && Params.Count > 0)
                {
                    List<KeyValuePair<string, string>> kvList = new List<KeyValuePair<string, string>>();
                    Params.ForEach(x =>
                    {
                        kvList.Add(new KeyValuePair<string, string>(x.Key, HttpUtility.UrlEncode(x.Value)));
                    });
                    url = url + "?" + kvList.Map((kv) => (kv.Key + "=" + kv.Value)).Join("&");
                }
                invoke.requestparams = url;
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                client.Timeout = new TimeSpan(0, 0, 25);
                var responseTask = client.GetAsync(new Uri(url));
                // .Result blocks the calling thread until the reply arrives. It wraps any failure
                // in an AggregateException, which the catch below turns into "".
                var response = responseTask.Result;
                invoke.requeststatus = response.StatusCode;

                var result = response.Content.ReadAsStringAsync().Result;
                invoke.responseresult = result;
                return result;
            }
            catch (Exception ex)
            {
                invoke.errormsg = ex.Message;
                return "";
            }
        }

        /// <summary>
        /// Unlike getJSONString, values are appended without URL encoding, so callers must pass
        /// text that is already valid inside a URL. Null is returned for a non-200 status, an empty
        /// or whitespace body, the 20-second timeout or a JSON parse error; otherwise the body is
        /// deserialized as T.
        /// </summary>
        public static T getJSONObject<T>(string url, List<KeyValuePair<string, string>> Params) where T : class
        {
            NetInvoke invoke = new NetInvoke() { method = "get" };
            try
            {
                if (Params != null && Params.Count > 0)
                {
                    url = url + "?" + Params.Map((kv) => (kv.Key + "=" + kv.Value)).Join("&");
                }
                invoke.requesturl = url;
                System.Net.Http.HttpClient client = new System.Net.Http.HttpClient();
                client.Timeout = new TimeSpan(0, 0, 20);
                var responseTask = client.GetAsync(new Uri(url));
                var response = responseTask.Result;
                invoke.requeststatus = response.StatusCode;
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return null;
                }
                var result = response.Content.ReadAsStringAsync().Result;
                invoke.responseresult = response.ToString();
                if (result.Trim().Length > 0)
                {
                    return JsonConvert.DeserializeObject<T>(result);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                invoke.errormsg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// A failure while opening or writing the request stream returns "". An error status such
        /// as 404 or 500 makes GetResponse throw a WebException that still carries the response.
        /// That body is read and returned just like a success body, so callers see the server's
        /// error text and cannot tell it apart from a normal reply.
        /// </summary>
        public static string Post(string postdata, string url)
        {
            string result = string.Empty;
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json";
                byte[] byteARR = Encoding.UTF8.GetBytes(postdata);
                // ContentLength must be the UTF-8 byte count, not the character count: one Chinese
                // character takes three bytes here.
                request.ContentLength = byteARR.Length;
                try
                {
                    using (var ov = request.GetRequestStream())
                    {
                        ov.Write(byteARR, 0, byteARR.Length);
                        ov.Close();
                    }
                }
                catch
                {
                    return "";
                }
                try
                {
                    using (var httpresponse = (HttpWebResponse)request.GetResponse())
                    {
                        var stream = httpresponse.GetResponseStream();
                        using (var sr = new StreamReader(stream, Encoding.UTF8))
                        {
                            result = sr.ReadToEnd();
                        }
                    }
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    using (var httpresponse = (HttpWebResponse)ex.Response)
                    using (var sr = new StreamReader(httpresponse.GetResponseStream(), Encoding.UTF8, false))
                    {
                        result = sr.ReadToEnd();
                    }
                }
            }
            catch (Exception)
            {
                // No answer at all (time-out, dropped connection): an empty result, as when the
                // request cannot be sent.
                result = "";
            }
            return result;
        }

        /// <summary>
        /// An empty or whitespace reply gives default(T), which is null because T is a class. A
        /// reply that is not valid JSON for T makes DeserializeObject throw, and that exception
        /// reaches the caller.
        /// </summary>
        public static T Post<T>(string postdata, string url) where T : class
        {
            var data = Post(postdata, url);
            if (String.IsNullOrWhiteSpace(data))
                return default(T);
            return JsonConvert.DeserializeObject<T>(data);
        }
    }
}
