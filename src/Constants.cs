/*
 * Holds process-wide settings as static members: database connection strings, API and token
 * endpoints, credentials, a brand flag, a web price discount and the JWT plugin type. Most of
 * these have no value here and must be assigned elsewhere before use. It also reads the expiry
 * time out of a JWT payload, and offers a static token cache whose two values are meant to be set
 * together.
 */
using System;
using System.Text;

namespace eCommLib
{
    public class Constants
    {
        public static string DORTALIXGroupConnString { get; set; }

        public static string RenrovanCommConnString { get; set; }



        public static string ApiKey { get; set; }
        public static string ProductURL { get; set; }
        public static string OrderURL { get; set; }
        public static string BaseUrl { get; set; }
        public static string BaseUploadUrl { get; set; }
        public static string CustomerKey { get; set; }
        public static string CustomerSecret { get; set; }
        public static string JTWBaseURL { get; set; }
        public static string JTWTokenURL { get; set; }
        public static string JTWTokenValidateURL { get; set; }
        public static string JTWTokenRefreshURL { get; set; }
        public static string JTWUploadURL { get; set; }
        public static string JTWUser { get; set; }
        public static string JTWPassword { get; set; }

        public static string CourierGuyUserName = @"ShopUser";
        public static string CourierGuyPAIKey = @"<COURIER_API_KEY>";
        public static string CourierGuyTenmpToken = @"<COURIER_TEMP_TOKEN>";
        public static string CourierGuyTokenURL = @"https://api.shiplogic.com/v2/token";
        public static string CourierGuyBaseURL = @"https://api.shiplogic.com/v2";

        public static string AIJTWBaseURL;
        public static string AIJTWProductURL;
        public static string AIJTWImageURL;



        public static string AIJTWTokenURL;
        public static string AIJTWUser;
        public static string AIJTWPassword;

        public static bool IncludeBrands;
        public static double WebPriceDiscount { get; set; }

        public static clsJTWAuthenticate.JwtPluginType JwtPluginType { get; set; }

        /// <summary>
        /// Reads the expiry without checking the signature, and returns null instead of throwing
        /// when anything goes wrong, including a null token.
        /// </summary>
        public static DateTime? GetExpiryFromJwt(string token)
        {
            try
            {
                // A JWT has the form header.payload.signature, and only the second segment, the
                // payload, is decoded.
                var parts = token.Split('.');
                if (parts.Length < 2) return null;

                var body = parts[1];
                // Turns base64url into standard base64, because Convert.FromBase64String rejects
                // '-' and '_'.
                body = body.Replace('-', '+').Replace('_', '/');
                // pad base64
                var padded = body.PadRight(body.Length + (4 - body.Length % 4) % 4, '=');
                var json = Encoding.UTF8.GetString(Convert.FromBase64String(padded));              
                dynamic obj = Newtonsoft.Json.JsonConvert.DeserializeObject(json);
                // The exp claim is read as Unix epoch seconds and converted to a UTC DateTime; a
                // malformed payload or an unusable exp ends in the catch.
                long exp = obj.exp; // epoch seconds
                return DateTimeOffset.FromUnixTimeSeconds(exp).UtcDateTime;
            }
            catch { return null; }
        }

        // Simple in-memory cache
        public static class JwtCache
        {
            /// <summary>
            /// No locking guards these values, and ExpiryUtc stays DateTime.MinValue until it is
            /// assigned.
            /// </summary>
            public static string CachedToken { get; set; }
            public static DateTime ExpiryUtc { get; set; }
        }
    }
}
