using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TelvoNix.Core.Models.Result;

namespace TelvoNix.Core.Services
{
    /// <summary>
    /// Sends GET requests and turns the reply into a Result by its status code.
    /// </summary>
    public class HttpService
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// A success status reads the JSON body as T; 400, 401 and 404 give their results, and any
        /// other status or a failed request gives an UnexpectedResult.
        /// </summary>
        public async Task<Result<T>> GetJsonAsync<T>(string url)
        {
            try
            {
                using (var response = await _httpClient.GetAsync(url))
                {
                    if (response.IsSuccessStatusCode)
                        return new SuccessResult<T>(JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync()));

                    switch (response.StatusCode)
                    {
                        case HttpStatusCode.BadRequest:
                            return new InvalidResult<T>(null);
                        case HttpStatusCode.Unauthorized:
                            return new UnauthorizedResult<T>(null);
                        case HttpStatusCode.NotFound:
                            return new NotFoundResult<T>(null);
                        default:
                            return new UnexpectedResult<T>();
                    }
                }
            }
            catch (Exception)
            {
                return new UnexpectedResult<T>();
            }
        }
    }
}
