/*
 * Talks over HTTP to a remote JWT token service, a media endpoint that shares its base URL, and a
 * separate AI product service. GetTokenAsync posts the configured credentials and, depending on
 * Constants.JwtPluginType, maps the reply into either AuthPlugin or ApiPlugin of a JwtResponse, or
 * into Error when the status is not a success. GetTokenStringASync and GetTokenString then pull
 * the token text out of whichever shape was filled. GetTokenStringASync also keeps that token in
 * Constants.JwtCache until the expiry read from the token itself. The token string is then passed
 * as a Bearer header to the validate, refresh, upload and media-search calls. Every call creates
 * and disposes its own HttpClient.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace eCommLib
{
    public static class clsJTWAuthenticate
    {
        /// <summary>
        /// Sends the token twice, in a one-field JSON body and as a Bearer header, to the validate
        /// URL. The body is parsed as a TokenMessage whatever the status code. The returned
        /// TokenRequest is always the empty instance created here, so only the message part carries
        /// the service's answer.
        /// </summary>
        public static async Task<Tuple<TokenRequest, TokenMessage>> ValidateTokenAsync(string TokenString)
        {
            TokenMessage jwtResponse = new TokenMessage();
            TokenRequest Token = new TokenRequest();
            using HttpClient client = new HttpClient();

            StringContent jwtContent = new StringContent("{ \"token\": \"" + TokenString + "\"}", Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenString);

            HttpResponseMessage response = await client.PostAsync(Constants.JTWBaseURL + Constants.JTWTokenValidateURL, jwtContent);

            jwtResponse = JsonConvert.DeserializeObject<TokenMessage>(await response.Content.ReadAsStringAsync());

            return new Tuple<TokenRequest, TokenMessage>(Token, jwtResponse);
        }

        /// <summary>
        /// Uses the same request shape as ValidateTokenAsync but posts to the refresh URL. On a
        /// success status the one body is read twice, as a TokenRequest whose data.token holds the
        /// new token and as a TokenMessage. On failure only the message is read and the
        /// TokenRequest stays empty.
        /// </summary>
        public static async Task<Tuple<TokenRequest, TokenMessage>> RefeshTokenAsync(string TokenString)
        {
            TokenMessage jwtResponse = new TokenMessage();
            TokenRequest Token = new TokenRequest();
            using HttpClient client = new HttpClient();

            StringContent jwtContent = new StringContent("{ \"token\": \"" + TokenString + "\"}", Encoding.UTF8, "application/json");

            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenString);

            HttpResponseMessage response = await client.PostAsync(Constants.JTWBaseURL + Constants.JTWTokenRefreshURL, jwtContent);

            string responseJson = await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
            {
                Token = JsonConvert.DeserializeObject<TokenRequest>(responseJson);
                jwtResponse = JsonConvert.DeserializeObject<TokenMessage>(responseJson);
            }
            else
            {
                jwtResponse = JsonConvert.DeserializeObject<TokenMessage>(responseJson);
            }

            return new Tuple<TokenRequest, TokenMessage>(Token, jwtResponse);
        }



        /// <summary>
        /// Posts the credentials as form fields named username and password. Exactly one of
        /// AuthPlugin, ApiPlugin or Error ends up set, so IsSuccess is true only after a success
        /// status. An unknown plugin type throws only after a successful request, because a failed
        /// one never reaches the switch.
        /// </summary>
        public static async Task<JwtResponse> GetTokenAsync(string userName, string password)
        {
            using (HttpClient client = new HttpClient())
            {
                FormUrlEncodedContent content = new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "username", userName },
                    { "password", password }
                });

                HttpResponseMessage httpResponseMessage = await client.PostAsync(Constants.JTWBaseURL + Constants.JTWTokenURL, content);
                string responseJson = await httpResponseMessage.Content.ReadAsStringAsync();
                JwtResponse jwtResponse = new JwtResponse();

                if (httpResponseMessage.IsSuccessStatusCode)
                {
                    // The two plugin types answer with different JSON. JwtAuth nests the token
                    // under data.token beside success, statusCode, code and message, while
                    // JwtAuthenticationForWpApi returns token and user fields at the top level.
                    switch (Constants.JwtPluginType)
                    {
                        case JwtPluginType.JwtAuth:
                           jwtResponse.AuthPlugin = new JwtAuthResponse
                            {
                                Token = JsonConvert.DeserializeObject<TokenRequest>(responseJson),
                                Message = JsonConvert.DeserializeObject<TokenMessage>(responseJson)
                            };
                            break;

                        case JwtPluginType.JwtAuthenticationForWpApi:
                            jwtResponse.ApiPlugin = JsonConvert.DeserializeObject<JwtApiResponse>(responseJson);
                            break;

                        default:
                            throw new InvalidOperationException($"Unknown JwtPluginType: {Constants.JwtPluginType}");
                    }
                }
                else
                {
                    // An error body is read as code, message and data.status; a body without those
                    // fields leaves them null or zero.
                    jwtResponse.Error = JsonConvert.DeserializeObject<JwtErrorResponse>(responseJson);
                }

                return jwtResponse;
            }
        }

        /// <summary>
        /// A cache hit needs a non-empty cached token and an expiry strictly later than now in UTC.
        /// For example, with ExpiryUtc at 10:00, a call at 09:59 returns the cached token, while a
        /// call at 10:00 logs in again. The cache is written only when Constants.GetExpiryFromJwt
        /// yields a value. A token with no readable expiry, or null from a failed login, is
        /// returned but not stored, so the next call logs in again.
        /// </summary>
        public static async Task<string> GetTokenStringASync()
        {
            if (!string.IsNullOrEmpty(Constants.JwtCache.CachedToken) && Constants.JwtCache.ExpiryUtc > DateTime.UtcNow)
            {
                return Constants.JwtCache.CachedToken;
            }

            string tokenString = string.Empty;
            JwtResponse JTWAuthenticationResponse = await GetTokenAsync(Constants.JTWUser, Constants.JTWPassword);

            switch (Constants.JwtPluginType)
            {
                case JwtPluginType.JwtAuth:
                    // The null-conditional chain yields null instead of throwing when the login
                    // failed and AuthPlugin was never set.
                    tokenString = JTWAuthenticationResponse.AuthPlugin?.Token?.data?.token;
                    break;

                case JwtPluginType.JwtAuthenticationForWpApi:
                    tokenString = JTWAuthenticationResponse.ApiPlugin?.Token;
                    break;

                default:
                    throw new InvalidOperationException($"Unknown JwtPluginType: {Constants.JwtPluginType}");
            }


            // The expiry is taken from the token text, not from anything in the login response.
            DateTime? JwtTokenExpiry = Constants.GetExpiryFromJwt(tokenString);

            if (JwtTokenExpiry.HasValue)
            {
                Constants.JwtCache.CachedToken = tokenString;
                Constants.JwtCache.ExpiryUtc = JwtTokenExpiry.Value;
            }

            return tokenString;
        }

        /// <summary>
        /// This is a blocking form of GetTokenStringASync with no cache: every call performs a
        /// fresh login by waiting on GetTokenAsync.
        /// </summary>
        public static string GetTokenString()
        {
            JwtResponse JTWAuthenticationResponse =  GetTokenAsync(Constants.JTWUser, Constants.JTWPassword).GetAwaiter().GetResult();

            string tokenString;
            switch (Constants.JwtPluginType)
            {
                case JwtPluginType.JwtAuth:
                    tokenString = JTWAuthenticationResponse.AuthPlugin?.Token?.data?.token;
                    break;

                case JwtPluginType.JwtAuthenticationForWpApi:
                    tokenString = JTWAuthenticationResponse.ApiPlugin?.Token;
                    break;

                default:
                    throw new InvalidOperationException($"Unknown JwtPluginType: {Constants.JwtPluginType}");
            }

            return tokenString;

        }


        /// <summary>
        /// Selects which response shape GetTokenAsync and the two token-string methods expect. Any
        /// other value makes them throw InvalidOperationException.
        /// </summary>
        public enum JwtPluginType
        {
            JwtAuth,
            JwtAuthenticationForWpApi
        }

        /// <summary>
        /// Holds the JwtAuth success body. Every status field is a string, and data holds the token
        /// and the user profile.
        /// </summary>
        public class TokenRequest
        {
            public string success { get; set; }
            public string statusCode { get; set; }
            public string code { get; set; }
            public string message { get; set; }

            public TokenRequestData data { get; set; }
        }


        public class TokenRequestData
        {
            public string token { get; set; }
            public string id { get; set; }
            public string email { get; set; }
            public string niceName { get; set; }
            public string firstName { get; set; }
            public string lastName { get; set; }
            public string displayName { get; set; }
        }

        /// <summary>
        /// Has the same status fields as TokenRequest but no data, so the same JSON can be read
        /// into both types.
        /// </summary>
        public class TokenMessage
        {
            public string success { get; set; }
            public string statusCode { get; set; }
            public string code { get; set; }
            public string message { get; set; }
        }

        /// <summary>
        /// Pairs the two readings of one JwtAuth success body.
        /// </summary>
        public class JwtAuthResponse
        {
            public TokenRequest Token { get; set; }
            public TokenMessage Message { get; set; }
        }

        /// <summary>
        /// IsSuccess looks only at the two plugin slots; a filled Error never affects it.
        /// </summary>
        public class JwtResponse
        {
            public JwtAuthResponse AuthPlugin { get; set; }
            public JwtApiResponse ApiPlugin { get; set; }
            public JwtErrorResponse Error { get; set; }

            public bool IsSuccess => AuthPlugin != null || ApiPlugin != null;
        }

        /// <summary>
        /// JsonProperty maps the snake_case names of the JwtAuthenticationForWpApi reply onto these
        /// properties.
        /// </summary>
        public class JwtApiResponse
        {
            [JsonProperty("token")]
            public string Token { get; set; }

            [JsonProperty("user_display_name")]
            public string UserDisplayName { get; set; }

            [JsonProperty("user_email")]
            public string UserEmail { get; set; }

            [JsonProperty("user_nicename")]
            public string UserNicename { get; set; }
        }

        public class JwtErrorResponse
        {
            [JsonProperty("code")]
            public string Code { get; set; }

            [JsonProperty("message")]
            public string Message { get; set; }

            [JsonProperty("data")]
            public JwtErrorData Data { get; set; }
        }

        /// <summary>
        /// The HTTP status the service repeats inside its error body.
        /// </summary>
        public class JwtErrorData
        {
            [JsonProperty("status")]
            public int Status { get; set; }
        }

        /// <summary>
        /// One element of the media search result array. Json.NET matches property names
        /// case-insensitively by default, so Id reads the JSON id.
        /// </summary>
        public class MediaItem
        {
            public int Id { get; set; }
            public string source_url { get; set; }
        }

        /// <summary>
        /// Both fields are strings. They stay null after a failed upload, a non-success search or a
        /// parse error, and hold "0" and "NA" when the search body lacks the name.
        /// </summary>
        public class ImageUploadResponse
        {
            public string mediaItemId { get; set; }
            public string mediaItemUrl { get; set; }
        }

        /// <summary>
        /// Sends the raw bytes as the whole request body, not as multipart form data. The file name
        /// travels in the Content-Disposition header. On success id and source_url are read from
        /// the returned object; otherwise the body is written to the console and both fields stay
        /// null.
        /// </summary>
        public static async Task<ImageUploadResponse> UploadProductImage(string TokenString, byte[] imageSource, string filename, string fileExt)
        {
            ImageUploadResponse imageUploadResponse = new ImageUploadResponse();
            using (HttpClient httpClient = new HttpClient())
            {
                #region Create http client
                string wordpressMediaApiUrl = Constants.JTWBaseURL + Constants.JTWUploadURL;

                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenString);
                #endregion

                #region Image stuff
                var imageContent = new ByteArrayContent(imageSource);
                // The media type is built from the extension, so fileExt "png" gives image/png.
                // MediaTypeHeaderValue.Parse throws FormatException on an extension that cannot
                // form a valid media type.
                string mimeType = "image/" + fileExt;
                imageContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(mimeType);
                imageContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
                {
                    FileName = filename
                };
                #endregion

                HttpResponseMessage response = await httpClient.PostAsync(wordpressMediaApiUrl, imageContent);
                string responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    // The reply is read as a loose JObject so that only two fields are needed. The
                    // id arrives as a JSON number, and the string cast turns 123 into "123".
                    var jsonResponse = JsonConvert.DeserializeObject<JObject>(responseContent, new JsonSerializerSettings
                    {
                        DateParseHandling = DateParseHandling.None
                    });

                    imageUploadResponse.mediaItemId = (string)jsonResponse["id"];
                    imageUploadResponse.mediaItemUrl = (string)jsonResponse["source_url"];
                }
                else
                {
                    Console.WriteLine($@"Not success. Response from wordpress: " + responseContent);
                }

                return imageUploadResponse;
            }
        }

        /// <summary>
        /// Searches the media endpoint for the name and returns one of three results. A matching
        /// item gives its id and URL. A body that does not contain the name gives "0" and "NA". A
        /// non-success status, an empty list or a parse error leaves both fields null.
        /// </summary>
        public static async Task<ImageUploadResponse> CheckIfImageUploaded(string Token, string ImageName)
        {
            ImageUploadResponse imageUploadResponse = new ImageUploadResponse();

            string wordpressMediaApiUrl = Constants.JTWBaseURL + Constants.JTWUploadURL;

            string imageFilename = ImageName;

            // Create an HttpClient instance
            using (HttpClient client = new HttpClient())
            {
                // Set the Authorization header with the Bearer token
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Token);

                // Send a GET request to the WordPress Media API to search for the image by its filename
                HttpResponseMessage response = await client.GetAsync(wordpressMediaApiUrl + "?search=" + Uri.EscapeDataString(imageFilename));

                // If the response is successful, parse the JSON response to get the media ID
                if (response.IsSuccessStatusCode)
                {

                    string responseContent = await response.Content.ReadAsStringAsync();
                    // A plain substring test on the whole body chooses between parsing and the
                    // "0"/"NA" answer. For example, the name "shoe1" also passes on a body that
                    // only holds "shoe10".
                    if (responseContent.Contains(imageFilename)) //we have an image
                    {
                        try
                        {
                            List<MediaItem> mediaItem = JsonConvert.DeserializeObject<List<MediaItem>>(responseContent);
                            if (mediaItem != null && mediaItem.Count > 0)
                            {
                                // The search also finds names that only hold the text; the file of that name goes first.
                                MediaItem match = mediaItem.FirstOrDefault(m => System.IO.Path.GetFileNameWithoutExtension(m.source_url) == imageFilename) ?? mediaItem[0];
                                // The exact match compares the file name without extension. For
                                // example, a source_url ending in "shoe1-1.jpg" gives "shoe1-1",
                                // which does not equal "shoe1", so the fallback to the first
                                // result is used.
                                imageUploadResponse.mediaItemId = match.Id.ToString();
                                imageUploadResponse.mediaItemUrl = match.source_url.ToString();

                            }

                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        imageUploadResponse.mediaItemId = "0";
                        imageUploadResponse.mediaItemUrl = "NA";
                    }
                    // Returns from inside the success branch; the return after the using block is
                    // reached only on a non-success status.
                    return imageUploadResponse;
                }
            }

            return imageUploadResponse;

        }

        /// <summary>
        /// Same logic as CheckIfImageUploaded, but it blocks on .Result. A failed request therefore
        /// surfaces as an AggregateException that wraps the underlying error.
        /// </summary>
        public static ImageUploadResponse CheckIfImageUploadedSync(string Token, string ImageName)
        {
            ImageUploadResponse imageUploadResponse = new ImageUploadResponse();

            string wordpressMediaApiUrl = Constants.JTWBaseURL + Constants.JTWUploadURL;

            string imageFilename = ImageName;

            // Create an HttpClient instance
            using (HttpClient client = new HttpClient())
            {
                // Set the Authorization header with the Bearer token
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + Token);

                // Send a GET request to the WordPress Media API to search for the image by its filename
                HttpResponseMessage response = client.GetAsync(wordpressMediaApiUrl + "?search=" + Uri.EscapeDataString(imageFilename)).Result;

                // If the response is successful, parse the JSON response to get the media ID
                if (response.IsSuccessStatusCode)
                {

                    string responseContent = response.Content.ReadAsStringAsync().Result;
                    if (responseContent.Contains(imageFilename)) //we have an image
                    {
                        try
                        {
                            List<MediaItem> mediaItem = JsonConvert.DeserializeObject<List<MediaItem>>(responseContent);
                            if (mediaItem != null && mediaItem.Count > 0)
                            {
                                // The search also finds names that only hold the text; the file of that name goes first.
                                MediaItem match = mediaItem.FirstOrDefault(m => System.IO.Path.GetFileNameWithoutExtension(m.source_url) == imageFilename) ?? mediaItem[0];
                                imageUploadResponse.mediaItemId = match.Id.ToString();
                                imageUploadResponse.mediaItemUrl = match.source_url.ToString();
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        imageUploadResponse.mediaItemId = "0";
                        imageUploadResponse.mediaItemUrl = "NA";
                    }
                }
            }

            return imageUploadResponse;

        }

        /// <summary>
        /// Blocking form of UploadProductImage with the same headers and result rules. Waiting on
        /// .Result wraps request failures in AggregateException.
        /// </summary>
        public static ImageUploadResponse UploadProductImageSync(string TokenString, byte[] imageSource, string filename, string fileExt)
        {
            ImageUploadResponse imageUploadResponse = new ImageUploadResponse();
            using (HttpClient httpClient = new HttpClient())
            {
                #region Create http client
                string wordpressMediaApiUrl = Constants.JTWBaseURL + Constants.JTWUploadURL;

                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenString);
                #endregion

                #region Image stuff
                var imageContent = new ByteArrayContent(imageSource);
                string mimeType = "image/" + fileExt;
                imageContent.Headers.ContentType = System.Net.Http.Headers.MediaTypeHeaderValue.Parse(mimeType);
                imageContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
                {
                    FileName = filename
                };
                #endregion

                HttpResponseMessage response = httpClient.PostAsync(wordpressMediaApiUrl, imageContent).Result;
                string responseContent = response.Content.ReadAsStringAsync().Result;

                if (response.IsSuccessStatusCode)
                {
                    var jsonResponse = JsonConvert.DeserializeObject<JObject>(responseContent, new JsonSerializerSettings
                    {
                        DateParseHandling = DateParseHandling.None
                    });

                    imageUploadResponse.mediaItemId = (string)jsonResponse["id"];
                    imageUploadResponse.mediaItemUrl = (string)jsonResponse["source_url"];
                }
                else
                {
                    Console.WriteLine($@"Not success. Response from wordpress: " + responseContent);
                }

                return imageUploadResponse;
            }
        }





        /// <summary>
        /// On a successful login access_token and token_type are filled; on a rejected login detail
        /// carries the message.
        /// </summary>
        public class AITokenMessage
        {
            public string access_token { get; set; } = null!;
            public string token_type { get; set; } = null!;
            public string detail { get; set; } = null!;
        }

        /// <summary>
        /// Posts form-encoded credentials to the AI token URL. Both branches deserialize the body
        /// the same way, so the result is whatever fields the reply holds, whatever its status or
        /// text.
        /// </summary>
        public static async Task<AITokenMessage> GetAITokenAsync(string UserName, string Password)
        {

            AITokenMessage jwtResponse = new AITokenMessage();
            using HttpClient client = new HttpClient();

            FormUrlEncodedContent jwtContent = new FormUrlEncodedContent(new Dictionary<string, string>
{
    { "username", UserName },
    { "password", Password }
});

            HttpResponseMessage response = await client.PostAsync(Constants.AIJTWBaseURL + Constants.AIJTWTokenURL, jwtContent);

            string responseJson = await response.Content.ReadAsStringAsync();

            if (responseJson.Contains("Invalid username or password"))
            {
                jwtResponse = JsonConvert.DeserializeObject<AITokenMessage>(responseJson);
            }
            else
            {
                jwtResponse = JsonConvert.DeserializeObject<AITokenMessage>(responseJson);
            }

            return jwtResponse;

        }


        /// <summary>
        /// Property names match the service's snake_case JSON directly. Because error bodies are
        /// parsed into this same type, detail is the field that carries a failure message.
        /// </summary>
        public class AIProductResponse
        {
            public string title { get; set; }
            public string description { get; set; }
            public string brand { get; set; }
            public string description_raw { get; set; }
            public string stockcode { get; set; }
            public string category { get; set; }
            public string barcode { get; set; }
            public string llm_title { get; set; }
            public string detail { get; set; }
            public List<string> image_urls { get; set; }
        }


        public class imageurl
        {
            public string url { get; set; }
        }


        /// <summary>
        /// Builds the URL as AIJTWProductURL, then "/", then the barcode, so it does not start from
        /// AIJTWBaseURL as the token call does. The body is parsed whatever the status. An empty
        /// body gives null, and a non-JSON body makes DeserializeObject throw.
        /// </summary>
        public static async Task<AIProductResponse> GetAIProduct(string TokenString, string barcode)
        {
            AIProductResponse AIProduct = new AIProductResponse();
            using (HttpClient httpClient = new HttpClient())
            {
                // Create the URL
                string AIURL = (Constants.AIJTWProductURL + "/" + barcode);
                httpClient.DefaultRequestHeaders.Authorization
                        = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TokenString);
                // Send the GET request
                HttpResponseMessage response = await httpClient.GetAsync(AIURL);
                // Get the response content as a string
                string responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    AIProduct = JsonConvert.DeserializeObject<AIProductResponse>(responseContent);
                }
                else
                {
                    AIProduct = JsonConvert.DeserializeObject<AIProductResponse>(responseContent);
                }

                return AIProduct;
            }
        }
        public class AIProductImageResponse
        {
            public List<string> image_urls { get; set; }
        }
        /// <summary>
        /// Holds image_urls as a single string, unlike the list in AIProductImageResponse.
        /// </summary>
        public class AIProductImage
        {
            public string image_urls { get; set; }
        }


        /// <summary>
        /// Follows the same pattern as GetAIProduct against AIJTWImageURL, and parses only the
        /// image_urls list whatever the status.
        /// </summary>
        public static async Task<AIProductImageResponse> GetAIProductImage(string TokenString, string barcode)
        {

            AIProductImageResponse AIProduct = new AIProductImageResponse();
            using (HttpClient httpClient = new HttpClient())
            {
                // Create the URL
                string AIURL = (Constants.AIJTWImageURL + "/" + barcode);
                httpClient.DefaultRequestHeaders.Authorization
                        = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", TokenString);
                // Send the GET request
                HttpResponseMessage response = await httpClient.GetAsync(AIURL);
                // Get the response content as a string
                string responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    AIProduct = JsonConvert.DeserializeObject<AIProductImageResponse>(responseContent);
                }
                else
                {
                    AIProduct = JsonConvert.DeserializeObject<AIProductImageResponse>(responseContent);
                }

                return AIProduct;
            }
        }


    }
}
