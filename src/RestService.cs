/*
 * Wraps calls to remote product, category, tag, brand, attribute, shipping-class, order and
 * branch-inventory services. Each call method turns its request object into JSON with
 * BuildRequest, appends it as one query-string value to Constants.ProductURL or
 * Constants.OrderURL, and sends it as an HTTP GET. GetResponse or GetResponseSync then reads the
 * body back into the expected response type. The Submit methods sit in front of these: they fill
 * ApiKey from Constants and UserName from PubClass, then hand the request on. Most methods report
 * failure as a null result rather than an exception. Image upload takes a separate route that
 * first fetches a JWT and then calls clsImageUpload.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows;
using eCommLib.Classes;
using eCommLib.RestClasses;
using Newtonsoft.Json;

namespace eCommLib
{
    /// <summary>
    /// Holds no fields, so the only state calls share is what they read from Constants and
    /// PubClass.
    /// </summary>
    public static class RestService
    {
        #region Product (API v2 style)

            /// <summary>
            /// Returns null on any failure. BuildRequest exceptions land in this catch, while a
            /// non-OK status, a network error or a body that will not deserialize already come back
            /// as null from GetResponse.
            /// </summary>
            public static async Task<GetAllProductsResponse> GetProductList(GetAllProductsRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    // Each endpoint has its own path and its own query parameter name, so a new
                    // call needs both changed, not just the path.
                    var url = Constants.ProductURL + $"GetProductList?getAllProductsRequest={jsoncall}";

                    return await GetResponse<GetAllProductsResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Follows the same pattern as GetProductList: null on any failure.
            /// </summary>
            public static async Task<GetSingleProductResponse> GetProduct(GetSingleProductRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetSingleProduct?getSingleProductRequest={jsoncall}";

                    return await GetResponse<GetSingleProductResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Looks a product up through the GetSingleProductByPermalink endpoint; returns null on
            /// failure like the other lookups.
            /// </summary>
            public static async Task<GetSingleProductByPermResponse> GetProductByPerm(GetSingleProductByPermRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetSingleProductByPermalink?getSingleProductByPermRequest={jsoncall}";
                    return await GetResponse<GetSingleProductByPermResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// WCId is sent as its decimal text, so 42 becomes "42". UpdateProduct already returns
            /// null on its own failures, so callers should expect null rather than the empty
            /// placeholder response created here.
            /// </summary>
            public static async Task<GetUpdateProductResponse> SubmitProductUpdate(int WCId, string jsonData)
            {
                var request = new GetUpdateProductRequest();
                var response = new GetUpdateProductResponse();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.ProductID = WCId.ToString();
                request.JsonString = jsonData;

                try
                {
                    response = await UpdateProduct(request);
                }
                catch (Exception ex)
                {
                    return response;
                }

                return response;
            }

            public static async Task<GetUpdateProductResponse> UpdateProduct(GetUpdateProductRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"UpdateSingleProduct?updateSingleProductRequest={jsoncall}";
                    return await GetResponse<GetUpdateProductResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Has no catch of its own. A failed call comes back as null from AddProductAsync.
            /// </summary>
            public static async Task<AddProductResponse> SubmitAddProduct(string jsonData)
            {
                var request = new AddProductRequest();
                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.JsonString = jsonData;

                return await AddProductAsync(request);
            }

            /// <summary>
            /// Blocks the calling thread until the service answers or the 45-minute timeout in
            /// GetResponseSync runs out.
            /// </summary>
            public static AddProductResponse SubmitAddProductSync(string jsonData)
            {
                var request = new AddProductRequest();
                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.JsonString = jsonData;

                return AddProductSync(request);
            }
            public static async Task<AddProductResponse> AddProductAsync(AddProductRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddAProduct?addAProductRequest={jsoncall}";
                    return await GetResponse<AddProductResponse>(url);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            /// <summary>
            /// BuildAddProdRequest yields the same text BuildRequest would. Any failure gives null.
            /// </summary>
            public static AddProductResponse AddProductSync(AddProductRequest request)
            {
                try
                {
                    var jsoncall = BuildAddProdRequest(request);
                    var url = Constants.ProductURL + $"AddAProduct?addAProductRequest={jsoncall}";
                    return GetResponseSync<AddProductResponse>(url);
                }
                catch (Exception ex)
                {
                    return null;
                }
            }

            /// <summary>
            /// ProductId is passed through as given, with no parsing or trimming.
            /// </summary>
            public static async Task<DeleteProductResponse> SubmitDeleteProduct(string ProductId)
            {
                var request = new DeleteProductRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.ProductID = ProductId;
                return await DeleteProduct(request);
            }

            public static async Task<DeleteProductResponse> DeleteProduct(DeleteProductRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"DeleteAProduct?deleteAProductRequest={jsoncall}";
                    return await GetResponse<DeleteProductResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Delegates to UploadImage, which has no catch. An exception there, such as an unknown
            /// JwtPluginType, reaches the caller of this method.
            /// </summary>
            public static async Task<AddImageResponse> SubmitAddImage(ImageUploadSource uploadSource)
            {
                var request = new AddImageRequest();
                var response = new AddImageResponse();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.uploadSource = uploadSource;
                return await UploadImage(request);
            }

            /// <summary>
            /// Reports a failed token request or a failed upload through CallStatusFlag and Message
            /// rather than null. Exceptions from GetTokenAsync, UploadProductImage or the plugin
            /// switch are not caught here.
            /// </summary>
            public static async Task<AddImageResponse> UploadImage(AddImageRequest request)
            {
                var response = new AddImageResponse();

                // Get a JWT from the WordPress JWT plugin
                var tokenResult = await clsJTWAuthenticate.GetTokenAsync(
                    Constants.JTWUser,
                    Constants.JTWPassword
                );

                // Make sure we actually got a token and pull the raw JWT string
                string jwtToken = null;
                // When IsSuccess is true but the expected nested property is missing, the
                // null-conditional chain leaves jwtToken null. The upload is then still attempted
                // with that null token.
                if (tokenResult.IsSuccess)
                {
                    // The two plugin types return the token at different places in their
                    // responses, so Constants.JwtPluginType decides which path to read.
                    switch (Constants.JwtPluginType)
                    {
                        case clsJTWAuthenticate.JwtPluginType.JwtAuth:
                            jwtToken = tokenResult.AuthPlugin?.Token?.data?.token;
                            break;

                        case clsJTWAuthenticate.JwtPluginType.JwtAuthenticationForWpApi:
                            jwtToken = tokenResult.ApiPlugin?.Token;
                            break;

                        default:
                            throw new InvalidOperationException(
                                $"Unknown JwtPluginType: {Constants.JwtPluginType}"
                            );
                    }
                }
                else
                {
                    response.CallStatusFlag = CallStatusFlag.Failure;
                    // Null-conditional access keeps a missing Error from throwing; with no Error
                    // the message is just ": ", and with Code "x" and Message "y" it is "x: y".
                    response.Message = tokenResult.Error?.Code + ": " + tokenResult.Error?.Message;
                    return response;
                }

                // Upload with the raw JWT string
                response.uploadResponse = await clsImageUpload.UploadProductImage(
                    jwtToken,
                    request
                );
                // Success only when UploadProductImage reports it. Whatever error text it reports
                // is passed on in Message.
                response.CallStatusFlag = response.uploadResponse.errorResonseString == "Success" ? CallStatusFlag.Success : CallStatusFlag.Failure;
                // The comparison above uses ordinal, case-sensitive string equality. Only the
                // exact text Success counts as success; any other text, including "success" or an
                // empty string, gives Failure and is copied here as the message.
                response.Message = response.uploadResponse.errorResonseString;
                return response;
            }

            /// <summary>
            /// Sends the whole AddImageRequest, uploadSource included, as JSON in the query string
            /// to the UploadProductImage endpoint. SubmitAddImage does not use this method; it goes
            /// through UploadImage instead.
            /// </summary>
            public static async Task<AddImageResponse> AddImageAsync(AddImageRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"UploadProductImage?uploadProductImageRequest={jsoncall}";
                    return await GetResponse<AddImageResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

        #endregion

        #region Category (API v2 style)

        /// <summary>
        /// Category, tag, brand, attribute, shipping-class and branch-inventory calls all go to
        /// Constants.ProductURL; only the two order calls use Constants.OrderURL.
        /// </summary>
        public static async Task<GetCategoryListResponse> GetCategoryList(GetCategoryListRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetCategoryList?getAllCategoriesRequest={jsoncall}";
                    return await GetResponse<GetCategoryListResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<GetSingleCategoryResponse> GetACategory(GetSingleCategoryRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetSingleCategory?getSingleCategoryRequest={jsoncall}";
                    return await GetResponse<GetSingleCategoryResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// CatId becomes its decimal text. There is no catch here, so on failure this returns
            /// whatever UpdateCategory gives, which is null.
            /// </summary>
            public static async Task<GetUpdateCategoryResponse> SubmitCategoryUpdate(int CatId, string jsonData)
            {
                var request = new GetUpdateCategoryRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.CategoryID = CatId.ToString();
                request.JsonString = jsonData;

                return await UpdateCategory(request);
            }

            public static async Task<GetUpdateCategoryResponse> UpdateCategory(GetUpdateCategoryRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"UpdateSingleCategory?updateSingleCategoryRequest={jsoncall}";
                    return await GetResponse<GetUpdateCategoryResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<AddCategoryResponse> SubmitAddCategory(string jsonData)
            {
                var request = new AddCategoryRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.JsonString = jsonData;

                return await AddCategory(request);
            }

            public static async Task<AddCategoryResponse> AddCategory(AddCategoryRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddACategory?addACategoryRequest={jsoncall}";

                    return await GetResponse<AddCategoryResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Blocking twin of AddCategory. It uses the same endpoint and parameter but waits on
            /// GetResponseSync.
            /// </summary>
            public static AddCategoryResponse AddCategorySync(AddCategoryRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddACategory?addACategoryRequest={jsoncall}";
                    return GetResponseSync<AddCategoryResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// CatId is passed on unchanged as a string, unlike SubmitCategoryUpdate, which takes
            /// an int.
            /// </summary>
            public static async Task<DeleteCategoryResponse> SubmitDeleteCategory(string CatId)
            {
                var request = new DeleteCategoryRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.CategoryID = CatId;
                return await DeleteCategory(request);
            }

            public static async Task<DeleteCategoryResponse> DeleteCategory(DeleteCategoryRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"DeleteACategory?deleteACategoryRequest={jsoncall}";
                    return await GetResponse<DeleteCategoryResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            #endregion

            #region Tag (API v2 style)

            /// <summary>
            /// Same pattern as the category list: the JSON goes in the getAllTagsRequest parameter,
            /// and the result is null on failure.
            /// </summary>
            public static async Task<GetTagListResponse> GetTagList(GetTagListRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetTagList?getAllTagsRequest={jsoncall}";
                    return await GetResponse<GetTagListResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<GetSingleTagResponse> GetATag(GetSingleTagRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetSingleTag?getSingleTagRequest={jsoncall}";
                    return await GetResponse<GetSingleTagResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// TagId is sent as its decimal text; a failed call yields null from UpdateTag.
            /// </summary>
            public static async Task<GetUpdateTagResponse> SubmitTagUpdate(int TagId, string jsonData)
            {
                var request = new GetUpdateTagRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.TagID = TagId.ToString();
                request.JsonString = jsonData;

                return await UpdateTag(request);
            }

            public static async Task<GetUpdateTagResponse> UpdateTag(GetUpdateTagRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"UpdateSingleTag?updateSingleTagRequest={jsoncall}";
                    return await GetResponse<GetUpdateTagResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<AddTagResponse> SubmitAddTag(string jsonData)
            {
                var request = new AddTagRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.JsonString = jsonData;

                return await AddTag(request);
            }

            public static async Task<AddTagResponse> AddTag(AddTagRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddATag?addATagRequest={jsoncall}";
                    return await GetResponse<AddTagResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Blocking twin of AddTag; it holds the thread for up to the 45-minute timeout.
            /// </summary>
            public static AddTagResponse AddTagSync(AddTagRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddATag?addATagRequest={jsoncall}";
                    return GetResponseSync<AddTagResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<DeleteTagResponse> SubmitDeleteTag(string TagId)
            {
                var request = new DeleteTagRequest();

                request.ApiKey = Constants.ApiKey;
                request.UserName = PubClass.UserName;
                request.TagID = TagId;
                return await DeleteTag(request);
            }

            public static async Task<DeleteTagResponse> DeleteTag(DeleteTagRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"DeleteATag?deleteATagRequest={jsoncall}";
                    return await GetResponse<DeleteTagResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            #endregion

            #region Brand (API v2 style)

            /// <summary>
            /// Brands have no Submit helper, so the caller must set ApiKey, UserName and any other
            /// fields on the request itself.
            /// </summary>
            public static async Task<GetBrandListResponse> GetBrandList(GetBrandListRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetBrandList?getAllBrandsRequest={jsoncall}";
                    return await GetResponse<GetBrandListResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<AddBrandResponse> AddBrand(AddBrandRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddABrand?addABrandRequest={jsoncall}";
                    return await GetResponse<AddBrandResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }


            #endregion

            #region Attribute (API v2 style)

            /// <summary>
            /// Attribute calls also have no Submit helper; the caller fills every request field.
            /// </summary>
            public static async Task<GetAttributeListResponse> GetAttributeList(GetAttributeListRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetAttributeList?getAllAttributeRequest={jsoncall}";
                    return await GetResponse<GetAttributeListResponse>(url);
                }
                catch (Exception )
                {
                    return null;
                }
            }

            /// <summary>
            /// Returns the terms for whichever attribute the request identifies, or null on
            /// failure.
            /// </summary>
            public static async Task<GetAttributeTermsResponse> GetAAttributeTerms(GetAttributeTermsRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetAAttributeTermsList?getAAttributeTermsRequest={jsoncall}";
                    return await GetResponse<GetAttributeTermsResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public static async Task<AddAttributeTermResponse> AddAttributeTerm(AddAttributeTermRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"AddAAttributeTerm?addAnAttributeTermRequest={jsoncall}";
                    return await GetResponse<AddAttributeTermResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            #endregion

            #region Shippping Classes (API v2 style)

            /// <summary>
            /// Shipping classes offer only a list call; it returns null on failure.
            /// </summary>
            public static async Task<GetShippingClassListResponse> GetShippingClassList(GetShippingClassListRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetShippingClassList?getAllShippingClassesRequest={jsoncall}";
                    return await GetResponse<GetShippingClassListResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            #endregion

            #region Orders (API v2 style)

            /// <summary>
            /// An exception here gives a response with CallStatusFlag Failure instead of null.
            /// GetResponse still returns null for a non-OK status or a body that will not
            /// deserialize, so callers must handle both outcomes.
            /// </summary>
            public static async Task<GetOrderListResponse> GetOrderList(GetOrderListRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.OrderURL + $"RequestOrderList?getOrderListRequest={jsoncall}";
                    return await GetResponse<GetOrderListResponse>(url);
                }
                catch (Exception)
                {
                    return new GetOrderListResponse() { CallStatusFlag = CallStatusFlag.Failure };
                }
            }

            /// <summary>
            /// Follows the same failure rules as GetOrderList: a Failure object on exception, but
            /// possibly null from GetResponse.
            /// </summary>
            public static async Task<GetOrderNotesResponse> GetOrderNotes(GetOrderNotesRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.OrderURL + $"RequestOrderNotes?getOrderNotesRequest={jsoncall}";
                    return await GetResponse<GetOrderNotesResponse>(url);
                }
                catch (Exception)
                {
                    return new GetOrderNotesResponse() { CallStatusFlag = CallStatusFlag.Failure };
                }
            }

            #endregion

            #region Branch Inventory Selling (API v2 style)

            /// <summary>
            /// Branch selling figures come from the product service path, not OrderURL. Any failure
            /// gives null.
            /// </summary>
            public static async Task<GetBranchItemSellingOHResponse> GetBranchSellingOHList(GetBranchItemSellingOHRequest request)
            {
                try
                {
                    var jsoncall = BuildRequest(request);
                    var url = Constants.ProductURL + $"GetBranchItemSellingOHList?getBranchItemSellingOHRequest={jsoncall}";
                    return await GetResponse<GetBranchItemSellingOHResponse>(url);
                }
                catch (Exception)
                {
                    return null;
                }
            }

            #endregion
   
        /// <summary>
        /// Serializes with Newtonsoft's default settings: properties keep their C# names and null
        /// properties are written as null. A null request gives the text null. '&', '+' and '#' are
        /// percent-encoded, so the JSON reaches the service as one whole query-string value; '%' is
        /// left as it is, so text a caller has encoded already ("%26") reads as before.
        /// </summary>
        public static string BuildRequest(object request)
        {
            // A string property holding A+B#1 is sent as A%2BB%231. None of the three replacements
            // inserts a character another one replaces, so their order does not change the result.
            return JsonConvert.SerializeObject(request).Replace("&", "%26").Replace("+", "%2B").Replace("#", "%23");
        }

        /// <summary>
        /// Produces exactly what BuildRequest produces; it only gives AddProductSync a parameter
        /// typed to AddProductRequest.
        /// </summary>
        public static string BuildAddProdRequest(AddProductRequest request)
        {
            return BuildRequest(request);
        }

        public static async Task<T> GetResponse<T>(string weburl) where T : class
        {
            try
            {
                using var httpClient = new HttpClient() {Timeout = TimeSpan.FromMinutes(45), DefaultRequestHeaders =
                {
                    Accept = {new MediaTypeWithQualityHeaderValue("*/*")}, Connection = {"keep-alive"}
                }};

                using var response = await httpClient.GetAsync(weburl);
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    // GetAsync without a completion option buffers the whole body before it
                    // returns, so this Result reads content that is already loaded.
                    string json = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        // A body whose text is null also deserializes to null, which callers
                        // cannot tell apart from a failure.
                        return JsonConvert.DeserializeObject<T>(json);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }

            }
            catch (Exception ex)
            {
                return null;
            }

            return null;
        }

        /// <summary>
        /// Follows the same rules as GetResponse, but blocks on Result. A failure in the request
        /// surfaces wrapped in an AggregateException, which the outer catch also turns into null.
        /// </summary>
        public static T GetResponseSync<T>(string weburl) where T : class
        {
            try
            {
                using var httpClient = new HttpClient()
                {
                    Timeout = TimeSpan.FromMinutes(45),
                    DefaultRequestHeaders =
                {
                    Accept = {new MediaTypeWithQualityHeaderValue("*/*")}, Connection = {"keep-alive"}
                }
                };

                // Waits for the request and its buffered body on the calling thread.
                using var response = httpClient.GetAsync(weburl).Result;
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    string json = response.Content.ReadAsStringAsync().Result;

                    try
                    {
                        return JsonConvert.DeserializeObject<T>(json);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            return null;
        }
    }
}
