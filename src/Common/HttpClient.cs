/*
 * Sends HTTP requests for the app: a GET whose JSON body is deserialized, and a SOAP POST that
 * presents a client certificate. Both methods swallow errors, so a failure comes back as null or
 * an empty string instead of an exception.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;

using System.Security.Cryptography.X509Certificates;
using ModernHttpClient;

namespace GARDANIA.RegoCheck.Common
{
    public class HttpClient
	{
		public HttpClient()
		{
		}

		/// <summary>
		/// Returns null for a class type when the status code is not a success or when parsing
		/// fails.
		/// </summary>
		public async Task<U> Get<U>(string url) where U : class
		{
			U output = default(U);
            var responseString = string.Empty;

            using (var client = new System.Net.Http.HttpClient(new NativeMessageHandler()))
            {
                try
                {
                    var response = await client.GetAsync(url);
                    if (response.IsSuccessStatusCode)
                    {
                        responseString = await response.Content.ReadAsStringAsync();
                        output = JsonConvert.DeserializeObject<U>(responseString);
                    }
                }
                catch (JsonSerializationException)
                {
                    // Retries with the body treated as a JSON string literal that wraps escaped
                    // JSON. The body "{\"a\":1}" is unescaped to "{"a":1}" and then loses its
                    // first and last characters, which leaves {"a":1}.
                    try
                    {
                        if (!string.IsNullOrEmpty(responseString))
                        {
                            responseString = Regex.Unescape(responseString);
                            responseString = responseString.Substring(1, responseString.Length - 2);
                            output = JsonConvert.DeserializeObject<U>(responseString);
                        }
                    }catch(Exception)
                    {
                    }
                }
                catch(Exception)
                {
                }
            }
			return output;
		}

		/// <summary>
		/// Returns the raw response text, or "" if the request or the response fails. A non-success
		/// status also gives "", because GetResponseAsync throws a WebException in that case.
		/// </summary>
		public async Task<string> Post(string postUrl, string postData, X509Certificate2 certificate)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(postData);

			HttpWebRequest request = (HttpWebRequest)WebRequest.Create("https://partner.service.registry.example/getregistrationstatus_v3_0/");

			request.Method = "POST";
			request.ContentType = Constants.MediaTypes.SoapXML;
			// ContentLength counts UTF-8 bytes, not characters. For example, "é" counts as 2.
			request.ContentLength = data.Length;

			// The certificate is presented during the TLS handshake so the server can authenticate
			// the client.
			request.ClientCertificates.Add(certificate);

			try
			{
				using (var stream = request.GetRequestStream())
				{
					stream.Write(data, 0, data.Length);
					stream.Close();
				}
			}
			catch (Exception)
			{
			}

			try
			{
				using (var response = await request.GetResponseAsync())
				{
					using (var stream = response.GetResponseStream())
					{
						using (var reader = new StreamReader(stream))
						{
							return reader.ReadToEnd();
						}
					}
				}
			}
			catch (Exception)
			{
			}

			return "";
		}
	}
}
