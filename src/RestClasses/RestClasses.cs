/*
 * Defines the data shapes exchanged with a REST service for a store catalogue and its orders.
 * Every call pairs a request that extends BaseRequest, carrying the API key and user name, with a
 * response that extends BaseResponse, carrying a success flag and a message plus that call's
 * payload. The classes hold data only, with no checks or behaviour, so whatever fills them decides
 * their values. Requests name single records by string ids and send new or changed records as raw
 * JSON text, while the payload types hold ints for ids. Payload property names are lowercase with
 * underscores, so a serializer that matches by property name maps them to keys of the same
 * spelling.
 */
using System.Collections.Generic;

namespace eCommLib.RestClasses
{
    /// <summary>
    /// Success is the first member and so the enum's default (0): a response whose flag is never
    /// set reads as Success, not Failure.
    /// </summary>
    public enum CallStatusFlag
    {
        Success,
        Failure
    }

    /// <summary>
    /// Credentials every request carries; no request type adds others, and none are checked here.
    /// </summary>
    public class BaseRequest
    {
        public string ApiKey { get; set; }
        public string UserName { get; set; }
    }

    public class BaseResponse
    {
        public CallStatusFlag CallStatusFlag { get; set; }
        /// <summary>
        /// Free text accompanying the flag; nothing here requires it to be set on either outcome.
        /// </summary>
        public string Message { get; set; }
    }

    #region Payloads

    /// <summary>
    /// Prices are kept as strings and stock_quantity is nullable, so a product without a tracked
    /// stock count holds null rather than 0.
    /// </summary>
    public class Product
    {
        public int id { get; set; }
        public string sku { get; set; }
        public string name { get; set; }
        public string permalink { get; set; }
        public string regular_price { get; set; }
        public int? stock_quantity { get; set; }
        public string stock_status { get; set; }
    }

    public class Category
    {
        public int id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        /// <summary>
        /// An int, so a category with no parent set holds 0.
        /// </summary>
        public int parent { get; set; }
        public string description { get; set; }
        public string display { get; set; }
        public int menu_order { get; set; }
    }

    public class ProductTag
    {
        public int id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        public string description { get; set; }
    }

    public class ProductBrand
    {
        public int id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        public string description { get; set; }
    }

    public class ProductAttribute
    {
        public int id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        public string type { get; set; }
        public string order_by { get; set; }
        public bool has_archives { get; set; }
    }

    public class ProductAttributeTerm
    {
        public int id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        public string description { get; set; }
        public int menu_order { get; set; }
        public int count { get; set; }
    }

    public class ProductShippingClass
    {
        public int id { get; set; }
        public string name { get; set; }
        public string slug { get; set; }
        public string description { get; set; }
    }

    public class OrderSummary
    {
        public int id { get; set; }
        public string status { get; set; }
        public string date_created { get; set; }
        public string total { get; set; }
    }

    public class OrderNoteItem
    {
        public int id { get; set; }
        public string note { get; set; }
        public string date_created { get; set; }
    }

    public class BranchItemSellingOH
    {
        public int BranchID { get; set; }
        public string ItemCode { get; set; }
        /// <summary>
        /// Selling and OnHand are doubles and may carry fractions, unlike the int counts in the
        /// other payloads.
        /// </summary>
        public double Selling { get; set; }
        public double OnHand { get; set; }
    }

    public class ImageUploadSource
    {
        /// <summary>
        /// The raw image bytes, with the name and extension held apart from them.
        /// </summary>
        public byte[] imageSource { get; set; }
        public string filename { get; set; }
        public string fileExt { get; set; }
    }

    public class ImageUploadResponse
    {
        public string mediaItemId { get; set; }
        public string mediaItemUrl { get; set; }
        /// <summary>
        /// Error text, spelled errorResonseString as it stands; renaming it would change the key
        /// that a name-matching serializer uses.
        /// </summary>
        public string errorResonseString { get; set; }
    }

    #endregion

    #region Product

    /// <summary>
    /// Carries only the inherited key and user name; the list requests below take no filter of
    /// their own either.
    /// </summary>
    public class GetAllProductsRequest : BaseRequest
    {
    }

    public class GetAllProductsResponse : BaseResponse
    {
        public List<Product> products { get; set; }
    }

    public class GetSingleProductRequest : BaseRequest
    {
        /// <summary>
        /// The id is a string here although Product.id is an int, so callers convert it: 17 is sent
        /// as "17".
        /// </summary>
        public string ProductID { get; set; }
    }

    public class GetSingleProductResponse : BaseResponse
    {
        public Product product { get; set; }
    }

    public class GetSingleProductByPermRequest : BaseRequest
    {
        public string Permalink { get; set; }
    }

    public class GetSingleProductByPermResponse : BaseResponse
    {
        public Product product { get; set; }
    }

    public class GetUpdateProductRequest : BaseRequest
    {
        public string ProductID { get; set; }
        /// <summary>
        /// JsonString holds the changed fields as JSON text, passed on unparsed; ProductID picks
        /// the record.
        /// </summary>
        public string JsonString { get; set; }
    }

    public class GetUpdateProductResponse : BaseResponse
    {
        public Product product { get; set; }
    }

    public class AddProductRequest : BaseRequest
    {
        public string JsonString { get; set; }
    }

    public class AddProductResponse : BaseResponse
    {
        public Product product { get; set; }
    }

    public class DeleteProductRequest : BaseRequest
    {
        public string ProductID { get; set; }
    }

    public class DeleteProductResponse : BaseResponse
    {
        /// <summary>
        /// A delete answers with the product record, not just the flag.
        /// </summary>
        public Product product { get; set; }
    }

    public class AddImageRequest : BaseRequest
    {
        /// <summary>
        /// Wraps the image bytes and file details for upload; the answer comes back as an
        /// ImageUploadResponse.
        /// </summary>
        public ImageUploadSource uploadSource { get; set; }
    }

    public class AddImageResponse : BaseResponse
    {
        public ImageUploadResponse uploadResponse { get; set; }
    }

    #endregion

    #region Category

    /// <summary>
    /// Category, tag, brand, attribute and shipping-class calls follow the product pattern of list,
    /// single by id, update with JsonString, add and delete, each only where a class is defined for
    /// it.
    /// </summary>
    public class GetCategoryListRequest : BaseRequest
    {
    }

    public class GetCategoryListResponse : BaseResponse
    {
        public List<Category> categories { get; set; }
    }

    public class GetSingleCategoryRequest : BaseRequest
    {
        public string CategoryID { get; set; }
    }

    public class GetSingleCategoryResponse : BaseResponse
    {
        public Category category { get; set; }
    }

    public class GetUpdateCategoryRequest : BaseRequest
    {
        public string CategoryID { get; set; }
        public string JsonString { get; set; }
    }

    public class GetUpdateCategoryResponse : BaseResponse
    {
        public Category category { get; set; }
    }

    public class AddCategoryRequest : BaseRequest
    {
        public string JsonString { get; set; }
    }

    public class AddCategoryResponse : BaseResponse
    {
        public Category category { get; set; }
    }

    public class DeleteCategoryRequest : BaseRequest
    {
        public string CategoryID { get; set; }
    }

    public class DeleteCategoryResponse : BaseResponse
    {
        public Category category { get; set; }
    }

    #endregion

    #region Tag

    public class GetTagListRequest : BaseRequest
    {
    }

    public class GetTagListResponse : BaseResponse
    {
        public List<ProductTag> tags { get; set; }
    }

    public class GetSingleTagRequest : BaseRequest
    {
        public string TagID { get; set; }
    }

    public class GetSingleTagResponse : BaseResponse
    {
        public ProductTag tag { get; set; }
    }

    public class GetUpdateTagRequest : BaseRequest
    {
        public string TagID { get; set; }
        public string JsonString { get; set; }
    }

    public class GetUpdateTagResponse : BaseResponse
    {
        public ProductTag tag { get; set; }
    }

    public class AddTagRequest : BaseRequest
    {
        public string JsonString { get; set; }
    }

    public class AddTagResponse : BaseResponse
    {
        public ProductTag tag { get; set; }
    }

    public class DeleteTagRequest : BaseRequest
    {
        public string TagID { get; set; }
    }

    public class DeleteTagResponse : BaseResponse
    {
        public ProductTag tag { get; set; }
    }

    #endregion

    #region Brand

    public class GetBrandListRequest : BaseRequest
    {
    }

    public class GetBrandListResponse : BaseResponse
    {
        public List<ProductBrand> brands { get; set; }
    }

    public class AddBrandRequest : BaseRequest
    {
        public string JsonString { get; set; }
    }

    public class AddBrandResponse : BaseResponse
    {
        public ProductBrand brand { get; set; }
    }

    #endregion

    #region Attribute

    public class GetAttributeListRequest : BaseRequest
    {
    }

    public class GetAttributeListResponse : BaseResponse
    {
        public List<ProductAttribute> productAttributes { get; set; }
    }

    public class GetAttributeTermsRequest : BaseRequest
    {
        public string AttributeId { get; set; }
    }

    public class GetAttributeTermsResponse : BaseResponse
    {
        public List<ProductAttributeTerm> productAttributeTerms { get; set; }
    }

    /// <summary>
    /// Needs both the attribute id, to choose the attribute, and the JSON of the new term.
    /// </summary>
    public class AddAttributeTermRequest : BaseRequest
    {
        public string AttributeId { get; set; }
        public string JsonString { get; set; }
    }

    public class AddAttributeTermResponse : BaseResponse
    {
        public ProductAttributeTerm productAttributeTerm { get; set; }
    }

    #endregion

    #region Shipping class

    public class GetShippingClassListRequest : BaseRequest
    {
    }

    public class GetShippingClassListResponse : BaseResponse
    {
        public List<ProductShippingClass> productShippingClasses { get; set; }
    }

    #endregion

    #region Orders and branch stock

    public class GetOrderListRequest : BaseRequest
    {
    }

    public class GetOrderListResponse : BaseResponse
    {
        public List<OrderSummary> orders { get; set; }
    }

    public class GetOrderNotesRequest : BaseRequest
    {
    }

    public class GetOrderNotesResponse : BaseResponse
    {
        public List<OrderNoteItem> notes { get; set; }
    }

    /// <summary>
    /// Like the other list requests it has only the base fields; the answer is a list of per-branch
    /// stock rows.
    /// </summary>
    public class GetBranchItemSellingOHRequest : BaseRequest
    {
    }

    public class GetBranchItemSellingOHResponse : BaseResponse
    {
        public List<BranchItemSellingOH> items { get; set; }
    }

    #endregion
}
