/*
 * Tests RestService, clsJTWAuthenticate and clsImageUpload against the store service, the
 * WordPress JWT and media endpoints, and the AI product service, all on one local host. The
 * service keeps its data for as long as the process runs, so every name carries the per-instance
 * suffix u. The constructor runs before each test and resets the static Constants, including the
 * cached JWT, because several tests deliberately break a URL, a password or the plugin type.
 * UseWordPress switches the base URL between the two JWT plugin layouts.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using eCommLib;
using eCommLib.Classes;
using eCommLib.RestClasses;
using Xunit;
using static eCommLib.clsJTWAuthenticate;

/// <summary>
/// The store web service, WordPress (JWT, media) and the AI product service, through the web services
/// stand-in on 127.0.0.1:5080 (its data lives as long as the process, so names carry a unique suffix).
/// </summary>
public class WebServiceTests
{
    /// <summary>
    /// Nowhere points at a port with nothing listening, so calls made through it fail to connect.
    /// </summary>
    const string Key = "stub-api-key-0001", Web = "http://127.0.0.1:5080/", Nowhere = "http://127.0.0.1:1/";
    /// <summary>
    /// Fixed image bytes are reused as the content of every upload.
    /// </summary>
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");
    /// <summary>
    /// The first 8 hex digits of a new Guid. Each test instance gets its own suffix, keeping names
    /// unique in the shared service data.
    /// </summary>
    readonly string u = Guid.NewGuid().ToString("N").Substring(0, 8);

    public WebServiceTests()
    {
        Constants.ApiKey = Key;
        PubClass.UserName = "tester";
        Constants.ProductURL = Web + "store/product/";
        Constants.OrderURL = Web + "store/order/";
        UseWordPress(JwtPluginType.JwtAuth);
        Constants.JTWTokenURL = "jwt-auth/v1/token";
        Constants.JTWTokenValidateURL = "jwt-auth/v1/token/validate";
        Constants.JTWTokenRefreshURL = "jwt-auth/v1/token/refresh";
        Constants.JTWUploadURL = "wp/v2/media";
        Constants.JTWUser = "imageuploader";
        Constants.JTWPassword = "Upload!Pass2";
        Constants.JwtCache.CachedToken = null;
        // The cache is cleared so that no test can reuse a token that an earlier test obtained.
        Constants.JwtCache.ExpiryUtc = DateTime.MinValue;
        Constants.AIJTWBaseURL = Web + "ai/";
        Constants.AIJTWTokenURL = "token";
        Constants.AIJTWProductURL = Web + "ai/product";
        Constants.AIJTWImageURL = Web + "ai/images";
    }

    static void UseWordPress(JwtPluginType type)
    {
        Constants.JwtPluginType = type;
        // Each plugin type is served under its own path, so the token URLs set in the constructor
        // resolve differently after a switch.
        Constants.JTWBaseURL = Web + (type == JwtPluginType.JwtAuth ? "jwtauth" : "wpapi") + "/wp-json/";
    }

    ImageUploadSource Image(string name) => new ImageUploadSource { imageSource = Png, filename = name + ".png", fileExt = "png" };

    [Fact]
    public async Task Products_ListGetAddUpdateDelete()
    {
        // stock_quantity is sent as the string "3" and must come back as the integer 3.
        var added = await RestService.SubmitAddProduct($"{{\"name\":\"Axe {u}\",\"sku\":\"AX-{u}\",\"regular_price\":\"99.50\",\"stock_quantity\":\"3\"}}");
        var sync = RestService.SubmitAddProductSync($"{{\"name\":\"Saw {u}\",\"sku\":\"SW-{u}\"}}");
        Assert.Equal(CallStatusFlag.Success, added.CallStatusFlag);
        Assert.Equal((3, "99.50"), (added.product.stock_quantity.Value, added.product.regular_price));
        Assert.Equal($"SW-{u}", sync.product.sku);
        int id = added.product.id;
        var all = (await RestService.GetProductList(new GetAllProductsRequest { ApiKey = Key })).products;
        Assert.Contains(all, p => p.id == id && p.name == $"Axe {u}");
        Assert.Contains(all, p => p.id == sync.product.id);
        Assert.Equal($"AX-{u}", (await RestService.GetProduct(new GetSingleProductRequest { ApiKey = Key, ProductID = id.ToString() })).product.sku);
        Assert.Equal(id, (await RestService.GetProductByPerm(new GetSingleProductByPermRequest { ApiKey = Key, Permalink = added.product.permalink })).product.id);

        Assert.Equal("outofstock", (await RestService.SubmitProductUpdate(id, "{\"stock_quantity\":\"0\",\"stock_status\":\"outofstock\"}")).product.stock_status);
        // "&", "#" and "+" in a JSON body must reach the service literally.
        Assert.Equal("Salt & Pepper #2 + grinder", (await RestService.SubmitProductUpdate(id, "{\"name\":\"Salt & Pepper #2 + grinder\"}")).product.name);
        // The earlier update's stock change must have been stored.
        Assert.Equal(0, (await RestService.GetProduct(new GetSingleProductRequest { ApiKey = Key, ProductID = id.ToString() })).product.stock_quantity);
        Assert.Equal(CallStatusFlag.Success, (await RestService.SubmitDeleteProduct(id.ToString())).CallStatusFlag);
        await RestService.SubmitDeleteProduct(sync.product.id.ToString());
        Assert.Equal(CallStatusFlag.Failure, (await RestService.GetProduct(new GetSingleProductRequest { ApiKey = Key, ProductID = id.ToString() })).CallStatusFlag);
    }

    [Fact]
    public async Task Store_WrongApiKeyFailsAndNoServerGivesNull()
    {
        // A wrong key still produces a response, flagged as Failure. A server that cannot be
        // reached gives null from both the async and sync calls.
        Assert.Equal(CallStatusFlag.Failure, (await RestService.GetProductList(new GetAllProductsRequest { ApiKey = "wrong" })).CallStatusFlag);
        Constants.ProductURL = Nowhere;
        Assert.Null(await RestService.GetProductList(new GetAllProductsRequest { ApiKey = Key }));
        Assert.Null(RestService.SubmitAddProductSync("{\"name\":\"x\"}"));
    }

    [Fact]
    public async Task Images_ThroughJwtUploadAndThroughStore()
    {
        var viaJwt = await RestService.SubmitAddImage(Image($"jwt {u}"));
        Assert.Equal((CallStatusFlag.Success, "Success"), (viaJwt.CallStatusFlag, viaJwt.Message));
        // The space in the filename comes back as "-" in the media URL.
        Assert.EndsWith($"/jwt-{u}.png", viaJwt.uploadResponse.mediaItemUrl);
        // The lookup by that hyphenated name must find the same media item.
        Assert.Equal(viaJwt.uploadResponse.mediaItemId, (await CheckIfImageUploaded(GetTokenString(), $"jwt-{u}")).mediaItemId);

        var viaStore = await RestService.AddImageAsync(new AddImageRequest { ApiKey = Key, uploadSource = Image($"store{u}") });
        Assert.Equal(CallStatusFlag.Success, viaStore.CallStatusFlag);
        Assert.Equal(viaStore.uploadResponse.mediaItemUrl, (await CheckIfImageUploaded(GetTokenString(), $"store{u}")).mediaItemUrl);

        // Empty image bytes must be refused.
        var empty = await RestService.SubmitAddImage(new ImageUploadSource { imageSource = new byte[0], filename = $"empty{u}.png", fileExt = "png" });
        Assert.Equal(CallStatusFlag.Failure, empty.CallStatusFlag);

        // A token was already obtained in this test, yet the upload fails, so it asks for a new
        // token. The error code prefixes the message.
        Constants.JTWPassword = "wrong";
        var refused = await RestService.SubmitAddImage(Image($"no{u}"));
        Assert.Equal(CallStatusFlag.Failure, refused.CallStatusFlag);
        Assert.StartsWith("incorrect_password: ", refused.Message);
    }

    [Fact]
    public async Task Categories_ListGetAddUpdateDelete()
    {
        var top = await RestService.SubmitAddCategory($"{{\"name\":\"Cat {u}\",\"parent\":\"0\"}}");
        var sub = RestService.AddCategorySync(new AddCategoryRequest { ApiKey = Key, JsonString = $"{{\"name\":\"Sub {u}\",\"parent\":\"{top.category.id}\"}}" });
        // The slug is the lower-cased, hyphenated name, and the sub-category links to the top
        // category's id.
        Assert.Equal(($"cat-{u}", top.category.id), (top.category.slug, sub.category.parent));
        var all = (await RestService.GetCategoryList(new GetCategoryListRequest { ApiKey = Key })).categories;
        Assert.Contains(all, c => c.id == top.category.id);
        Assert.Contains(all, c => c.id == sub.category.id);

        Assert.Equal("Changed", (await RestService.SubmitCategoryUpdate(sub.category.id, "{\"description\":\"Changed\"}")).category.description);
        Assert.Equal("Changed", (await RestService.GetACategory(new GetSingleCategoryRequest { ApiKey = Key, CategoryID = sub.category.id.ToString() })).category.description);
        Assert.Equal(CallStatusFlag.Success, (await RestService.SubmitDeleteCategory(sub.category.id.ToString())).CallStatusFlag);
        await RestService.SubmitDeleteCategory(top.category.id.ToString());
        // After the deletes, reading the sub-category must fail.
        Assert.Equal(CallStatusFlag.Failure, (await RestService.GetACategory(new GetSingleCategoryRequest { ApiKey = Key, CategoryID = sub.category.id.ToString() })).CallStatusFlag);
    }

    [Fact]
    public async Task Tags_ListGetAddUpdateDelete()
    {
        var a = await RestService.SubmitAddTag($"{{\"name\":\"Tag {u}\"}}");
        var s = RestService.AddTagSync(new AddTagRequest { ApiKey = Key, JsonString = $"{{\"name\":\"Sync {u}\"}}" });
        // Tag slugs follow the same lower-case, hyphenated form as category slugs.
        Assert.Equal(($"tag-{u}", $"sync-{u}"), (a.tag.slug, s.tag.slug));
        var all = (await RestService.GetTagList(new GetTagListRequest { ApiKey = Key })).tags;
        Assert.Contains(all, t => t.id == a.tag.id);
        Assert.Contains(all, t => t.id == s.tag.id);

        Assert.Equal($"Renamed {u}", (await RestService.SubmitTagUpdate(a.tag.id, $"{{\"name\":\"Renamed {u}\"}}")).tag.name);
        Assert.Equal($"Renamed {u}", (await RestService.GetATag(new GetSingleTagRequest { ApiKey = Key, TagID = a.tag.id.ToString() })).tag.name);
        Assert.Equal(CallStatusFlag.Success, (await RestService.SubmitDeleteTag(a.tag.id.ToString())).CallStatusFlag);
        await RestService.SubmitDeleteTag(s.tag.id.ToString());
        Assert.Equal(CallStatusFlag.Failure, (await RestService.GetATag(new GetSingleTagRequest { ApiKey = Key, TagID = a.tag.id.ToString() })).CallStatusFlag);
    }

    [Fact]
    public async Task BrandsAttributesShippingOrdersAndBranchStock()
    {
        var brand = (await RestService.AddBrand(new AddBrandRequest { ApiKey = Key, JsonString = $"{{\"name\":\"Brand {u}\"}}" })).brand;
        Assert.Contains((await RestService.GetBrandList(new GetBrandListRequest { ApiKey = Key })).brands, b => b.id == brand.id && b.slug == $"brand-{u}");

        var attributes = (await RestService.GetAttributeList(new GetAttributeListRequest { ApiKey = Key })).productAttributes;
        // These asserts depend on attributes, classes, orders, notes and branch stock that the
        // service already holds, not on anything this test adds.
        Assert.Equal(new[] { "pa_calibre", "pa_colour" }, attributes.Select(a => a.slug));
        var term = (await RestService.AddAttributeTerm(new AddAttributeTermRequest { ApiKey = Key, AttributeId = "2", JsonString = $"{{\"name\":\"Olive {u}\"}}" })).productAttributeTerm;
        var terms = (await RestService.GetAAttributeTerms(new GetAttributeTermsRequest { ApiKey = Key, AttributeId = "2" })).productAttributeTerms;
        Assert.Contains(terms, t => t.name == "Black");
        Assert.Contains(terms, t => t.id == term.id && t.slug == $"olive-{u}");

        Assert.Equal(new[] { "Standard", "Restricted" }, (await RestService.GetShippingClassList(new GetShippingClassListRequest { ApiKey = Key })).productShippingClasses.Select(c => c.name));
        Assert.Contains((await RestService.GetOrderList(new GetOrderListRequest { ApiKey = Key })).orders, o => o.id == 501 && o.status == "on-hold");
        Assert.Equal(new[] { 900, 901, 902 }, (await RestService.GetOrderNotes(new GetOrderNotesRequest { ApiKey = Key })).notes.Select(n => n.id));
        var stock = (await RestService.GetBranchSellingOHList(new GetBranchItemSellingOHRequest { ApiKey = Key })).items;
        Assert.Contains(("ITM-0001", 2, 459.0, 2.0), stock.Select(i => (i.ItemCode, i.BranchID, i.Selling, i.OnHand)));
        Assert.Equal(4, stock.Count);
    }

    [Fact]
    public async Task WordPressTokens_BothPluginsValidateRefreshAndCache()
    {
        var auth = await GetTokenAsync("shopadmin", "Shop!Pass1");
        Assert.Equal("Shop Admin", auth.AuthPlugin.Token.data.displayName);
        string token = auth.AuthPlugin.Token.data.token;
        var refused = await GetTokenAsync("shopadmin", "wrong");
        // A refused login reports its code and HTTP status instead of throwing.
        Assert.Equal((false, "incorrect_password", 403), (refused.IsSuccess, refused.Error.Code, refused.Error.Data.Status));

        Assert.Equal("jwt_auth_valid_token", (await ValidateTokenAsync(token)).Item2.code);
        var refreshed = await RefeshTokenAsync(token);
        Assert.Equal("jwt_auth_valid_token", (await ValidateTokenAsync(refreshed.Item1.data.token)).Item2.code);
        // A token altered by one character must be refused on refresh, leaving data null.
        var notRefreshed = await RefeshTokenAsync(token + "x");
        Assert.Equal("jwt_auth_invalid_token", notRefreshed.Item2.code);
        Assert.Null(notRefreshed.Item1.data);

        // The async call stores its token in Constants.JwtCache.
        string cached = await GetTokenStringASync();
        Assert.Equal(cached, Constants.JwtCache.CachedToken);
        Constants.JTWPassword = "wrong";
        // With a cached token, the async call returns it even though the password is now wrong.
        Assert.Equal(cached, await GetTokenStringASync());
        // The sync call does not use the cache, so the wrong password gives null.
        Assert.Null(GetTokenString());

        UseWordPress(JwtPluginType.JwtAuthenticationForWpApi);
        Assert.Equal("images@example.com", (await GetTokenAsync("imageuploader", "Upload!Pass2")).ApiPlugin.UserEmail);
        // The password is restored, because the sync call below fetches a new token from the other
        // plugin.
        Constants.JTWPassword = "Upload!Pass2";
        Assert.Equal("jwt_auth_valid_token", (await ValidateTokenAsync(GetTokenString())).Item2.code);
    }

    [Fact]
    public async Task Media_UploadAndSearch()
    {
        string token = GetTokenString();
        // The same image goes through all three upload paths: async, sync, and the request-based
        // clsImageUpload wrapper.
        var a = await UploadProductImage(token, Png, $"a{u}.png", "png");
        var b = UploadProductImageSync(token, Png, $"b{u}.png", "png");
        var c = await clsImageUpload.UploadProductImage(token, new AddImageRequest { uploadSource = Image($"c{u}") });
        Assert.EndsWith($"/a{u}.png", a.mediaItemUrl);
        Assert.Equal(("Success", true), (c.errorResonseString, c.mediaItemUrl.EndsWith($"/c{u}.png")));
        var found = await CheckIfImageUploaded(token, $"a{u}");
        Assert.Equal((a.mediaItemId, a.mediaItemUrl), (found.mediaItemId, found.mediaItemUrl));
        Assert.Equal(b.mediaItemId, CheckIfImageUploadedSync(token, $"b{u}").mediaItemId);
        var missing = await CheckIfImageUploaded(token, $"z{u}");
        // A missing image gives id "0" and URL "NA" rather than null.
        Assert.Equal(("0", "NA"), (missing.mediaItemId, missing.mediaItemUrl));
        Assert.Equal("0", CheckIfImageUploadedSync(token, $"z{u}").mediaItemId);

        // An invalid token leaves mediaItemId null.
        Assert.Null((await UploadProductImage(token + "x", Png, $"d{u}.png", "png")).mediaItemId);
        // The wrapper reports the failure in errorResonseString, prefixed with a fixed text.
        Assert.StartsWith("Failed. Response from wordpress: ", (await clsImageUpload.UploadProductImage(token + "x", new AddImageRequest { uploadSource = Image($"d{u}") })).errorResonseString);
    }

    [Fact]
    public async Task AiService_TokenProductAndImages()
    {
        string token = (await GetAITokenAsync("aiuser", "Ai!Pass3")).access_token;
        var product = await GetAIProduct(token, "6001234567890");
        Assert.Equal(("ITM-0001", "Buck", 2), (product.stockcode, product.brand, product.image_urls.Count));
        // An unknown barcode returns the service's detail message rather than failing.
        Assert.Equal("Product with barcode 123 not found", (await GetAIProduct(token, "123")).detail);
        Assert.Equal(new[] { "https://images.example.com/6009876543210/side.jpg" }, (await GetAIProductImage(token, "6009876543210")).image_urls);
    }
}
