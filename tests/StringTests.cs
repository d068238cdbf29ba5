/*
 * Checks the string helpers in clsStringProcessing and clsGeneral, and the JWT expiry reader in
 * Constants, by comparing fixed inputs with exact outputs. The only shared work is the B64Url
 * helper, which builds token segments for the expiry test. The decode test runs inside its own
 * AppDomain, so its effects do not reach the tests that follow.
 */
using System;
using System.Text;
using eCommLib;
using Xunit;

public class StringTests
{
    [Fact]
    public void GetPropertyUpdate_QuotesTextAndLeavesIntsBare()
    {
        // The exact layout is fixed: "{", a newline, two spaces, the quoted pair, a newline, "}".
        Assert.Equal("{\n  \"name\":\"Axe\"\n}", clsStringProcessing.GetPropertyUpdate("name", "Axe", "string"));
        // Quotes and backslashes in the value must be escaped, so that the JSON parses back to the
        // original text.
        Assert.Equal("12\" \\ axe", (string)Newtonsoft.Json.Linq.JObject.Parse(clsStringProcessing.GetPropertyUpdate("name", "12\" \\ axe", "string"))["name"]);
        var items = new System.Collections.Generic.List<clsStringProcessing.PropertyItem>
        {
            new clsStringProcessing.PropertyItem { Property = "stock_quantity", PropertyValue = "5", PropertyType = "int" },
            new clsStringProcessing.PropertyItem { Property = "stock_status", PropertyValue = "instock", PropertyType = "string" },
        };
        // An "int" value stays unquoted, and each following item starts with "," after the
        // previous item's newline.
        Assert.Equal("{\n  \"stock_quantity\":5\n,\"stock_status\":\"instock\"\n}", clsStringProcessing.GetJsonString(items));
    }

    [Fact]
    public void ReplaceSpecialChars_EncodesForQueryString()
    {
        // "&amp;" is decoded before "&" is encoded as %26. Spaces are kept, "#" and "+" are
        // percent-encoded, and each straight double quote is replaced by another character, sent
        // as UTF-8 bytes.
        Assert.Equal("Guns %26 Ammo %23 1 %2B %E2%80%B3x%E2%80%B3", clsStringProcessing.ReplaceSpecialChars("Guns &amp; Ammo # 1 + \"x\""));
    }

    [Fact]
    public void CaseHelpers()
    {
        // This variant keeps the double space intact.
        Assert.Equal("Hello  World", clsStringProcessing.TitleCaseString("hELLO  wORLD"));
        Assert.Equal("Hello World", clsGeneral.TitleCaseString("hello WORLD"));
        // The clsGeneral variant passes null through instead of failing.
        Assert.Null(clsGeneral.TitleCaseString(null));
        Assert.Equal("ABC", clsStringProcessing.UpperCaseString("aBc"));
        Assert.Equal("", clsStringProcessing.UpperCaseString(""));
    }

    [Fact]
    public void EncodeAndDecode()
    {
        // A space becomes %20, not "+".
        Assert.Equal("a%20b%26c", clsStringProcessing.EncodeUrlSpecialCharacters("a b&c"));
        // Under Mono, HttpUtility puts System.Web's configuration system in place of the
        // application's, which hides App.config's connection strings from the tests that follow;
        // so the decode runs in an AppDomain of its own.
        var domain = AppDomain.CreateDomain("decode", null, AppDomain.CurrentDomain.SetupInformation);
        // The lambda runs in the other domain, so its result is passed back through SetData and
        // read with GetData.
        domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("r", clsStringProcessing.DecodeHtmlEntities("Tom &amp; &quot;Jerry&quot;")));
        Assert.Equal("Tom & \"Jerry\"", domain.GetData("r"));
        AppDomain.Unload(domain);
    }

    [Fact]
    public void TrimDescription_CutsAtLastFullStopOrAddsEllipsis()
    {
        Assert.Equal("Short.", clsStringProcessing.TrimDescription("Short.", 10));
        // The text exceeds 12 characters, so it is cut at the last full stop within the limit.
        Assert.Equal("One. Two.", clsStringProcessing.TrimDescription("One. Two. Three", 12));
        // With no full stop, the first 5 characters are kept and "..." is appended.
        Assert.Equal("abcde...", clsStringProcessing.TrimDescription("abcdefghij", 5));
    }

    [Fact]
    public void EqualStrings_ComparesToStringResults()
    {
        // Both values go through ToString and are compared with the given StringComparison.
        Assert.True(clsGeneral.EqualStrings("abc", "ABC", StringComparison.OrdinalIgnoreCase));
        Assert.True(clsGeneral.EqualStrings(null, null, StringComparison.Ordinal));
        // null is not equal to the empty string. Only two nulls compare equal.
        Assert.False(clsGeneral.EqualStrings(null, "", StringComparison.Ordinal));
        Assert.True(clsGeneral.EqualStrings(12, "12", StringComparison.Ordinal));
    }

    /// <summary>
    /// Builds the JWT form of base64: padding removed, and "+" and "/" swapped for "-" and "_".
    /// </summary>
    static string B64Url(string s) => Convert.ToBase64String(Encoding.UTF8.GetBytes(s)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    [Fact]
    public void GetExpiryFromJwt_ReadsExpClaim()
    {
        // Only the payload is read. The header and the ".sig" part are never checked.
        var token = B64Url("{\"alg\":\"HS256\"}") + "." + B64Url("{\"sub\":\"IMG-user\",\"note\":\"??>>~\",\"exp\":1893456000}") + ".sig";
        Assert.Equal(new DateTime(2030, 1, 1, 0, 0, 0, DateTimeKind.Utc), Constants.GetExpiryFromJwt(token));
        // A value without three dot-separated parts returns null rather than throwing.
        Assert.Null(Constants.GetExpiryFromJwt("not-a-token"));
        Assert.Null(Constants.GetExpiryFromJwt("a.!!!.c"));
        // A payload that decodes but has no exp claim also returns null.
        Assert.Null(Constants.GetExpiryFromJwt(B64Url("{}") + "." + B64Url("{\"sub\":\"1\"}") + ".s"));
    }
}
