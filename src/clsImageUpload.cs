/*
 * Posts one image's raw bytes, with a bearer token, to the endpoint built from two constants and
 * maps the JSON reply into an ImageUploadResponse. On a success status the reply's "id" and
 * "source_url" fill the media fields; on any other status only the error text is set, holding the
 * raw reply body. HTTP error statuses don't throw, so callers must read errorResonseString, while
 * exceptions from the request itself are not caught here.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using eCommLib.RestClasses;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace eCommLib
{
    public class clsImageUpload
    {
        public static async Task<ImageUploadResponse> UploadProductImage(string TokenString, AddImageRequest request)
        {
            ImageUploadResponse Response = new ImageUploadResponse();

            using (HttpClient client = new HttpClient())
            {
                string endPoint = Constants.JTWBaseURL + Constants.JTWUploadURL;

                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + TokenString);

                var imageContent = new ByteArrayContent(request.uploadSource.imageSource);

                // The subtype comes straight from fileExt, so "png" gives "image/png"; Parse
                // throws a FormatException if the result is not a valid media type.
                string inputType = "image/" + request.uploadSource.fileExt;


                imageContent.Headers.ContentType = MediaTypeHeaderValue.Parse(inputType);

                imageContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                {
                    FileName = request.uploadSource.filename

                };


                HttpResponseMessage reply = await client.PostAsync(endPoint, imageContent);
                string content = await reply.Content.ReadAsStringAsync();
                if (reply.IsSuccessStatusCode)
                {
                    // DateParseHandling.None keeps date-like strings in the reply as plain strings
                    // instead of converting them to DateTime.
                    JObject o = JsonConvert.DeserializeObject<JObject>(content, new JsonSerializerSettings
                    {
                        DateParseHandling = DateParseHandling.None
                    });

                    // The explicit string casts yield null if the reply lacks "id" or
                    // "source_url".
                    Response.mediaItemId = (string)o["id"];
                    Response.mediaItemUrl = (string)o["source_url"];
                    Response.errorResonseString = "Success";

                }
                else
                {
                    Response.errorResonseString = "Failed. Response from wordpress: "+content;
                    
                }

                return Response;
            }

        }
    }
}
