/*
 * Posts a login as JSON to the "auth/login" endpoint under a base URL read from configuration and
 * returns the token from the reply. The class keeps only the configuration given to its
 * constructor. Each call builds its own HttpClient with a 30-second timeout and disposes it when
 * done.
 */
using BOSSDashboard.ServiceModel.Response;
using BOSSDashboard.ServiceModel.Model;
using System;
using System.Threading.Tasks;
using Dapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Net.Http.Headers;

namespace BOSSDashboard.ServiceApi
{
    public class DataAccess
    {
        private readonly IConfiguration _config;
        public DataAccess(IConfiguration config)
        {
            _config = config;
        }

        /// <summary>
        /// Returns the session token on success. A 500 reply, a reply without login data or a failed
        /// request throws.
        /// </summary>
        public async Task<string> GetToken(LoginUser _Login)
        {
            try
            {
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) })
                {

                    // The base URL is joined to "auth/login" by plain concatenation, so it needs a
                    // trailing slash. A missing key leaves just "auth/login", which the Uri
                    // constructor rejects as not absolute.
                    string UrlOneReport = _config.GetSection("OnereportAPI").Value;
                    string json = JsonConvert.SerializeObject(_Login);
                  
                    client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                    UriBuilder builder = new UriBuilder(new Uri(UrlOneReport + "auth/login"));
                    var method = new HttpMethod("POST");
                    var request = new HttpRequestMessage(method, builder.Uri)
                    {
                        Content = new StringContent(json, Encoding.UTF8, "application/json")
                    };
                    var response = await client.SendAsync(request);

                    string Result = response.Content.ReadAsStringAsync().Result;
                    if (Result != null)
                    {

                        // Only a 500 reply skips parsing; any other status, including 401 or 404,
                        // is parsed as a login response, and a body without loginData throws.
                        if (response.StatusCode.ToString() != "InternalServerError")
                        {


                            var data = JsonConvert.DeserializeObject<Loginresponse>(Result);

                            // A reply whose loginData is present but whose token is null also
                            // throws NullReferenceException here, not HttpRequestException.
                            return data.loginData.token.ToString();

                        }
                    }
                    // Reached for a 500 reply. The body becomes the exception message, and the
                    // status code is carried along with it.
                    throw new HttpRequestException(Result, null, response.StatusCode);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }



    }


}
