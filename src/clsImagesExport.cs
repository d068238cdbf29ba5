/*
 * Builds e-commerce export records from Inventory rows and provides the image conversions they
 * need. GetProductData filters items that are not discontinued, projects each into a ProductData
 * with stock totalled over branches that allow e-commerce, then per product refreshes WebPrice
 * with UpdateWebPrice before reading it back with GetRegularPrice, and attaches the main picture
 * through GetPict1Image. ProcessOCTOData copies picture and catalog fields from FromOcto rows into
 * the matching Inventory rows, matched by item code or else by barcode. Every database helper
 * opens its own data context from the connection string it is given.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using eCommDataContext = eCommLib.eCommDataContext;
using Inventory = eCommLib.Inventory;
using eCommLib.Classes;
using System.Linq;
using System.IO.Compression;

namespace eCommLib
{
    public static class clsImagesExport
    {

        public enum type
        {
            simple,
            grouped,
            external,
            variable
        }

        public enum stock_status
        {
            instock,    
            outofstock,
            onbackorder
      }
      public enum TableOption
      {
          InventoryTable,
          OctoTable
      }

      public enum ImageOption
      {
         ImageOnly,
         All
      }
      public enum tax_status
      {
         taxable,
         shipping,
         none

      }


      /// <summary>
      /// Holds one export row with every value already formatted as a string, except stock_quantity
      /// and the attached image list.
      /// </summary>
      public class ProductData{
        public string sku {get;set; }
        public string name {get;set; }
        public string type { get; set; }
        public string published { get; set; }
        public string featured { get; set; }
        public string short_description { get; set; }
        public string description { get; set; }
        public string tax_status { get; set; }
        public string tax_class { get; set; }
        public string in_stock { get; set; }
        public int stock_quantity { get; set; }
        public string stock_status { get; set; }
        public string low_stock_amount { get; set; }
        public string backorders_allowed { get; set; }
        public string sold_individually { get; set; }
        public string allow_customer { get; set; }
        public string regular_price { get; set; }
        public string categories { get; set; }
        public string tags { get; set; }
        public string shipping_class { get; set; }
        /// <summary>
        /// Starts as the placeholder ItemCode + ".img" from the query and is later replaced by the
        /// real image file name.
        /// </summary>
        public string images { get; set; }
        public string parent_id { get; set; }
        public string grouped_products { get; set; }
        public string cross_sell_ids { get; set; }
        public List<ProductImageData> imageDatas { get; set; }

        public ProductData()
        {   
            // Created here so GetProductData can Add images without a null check.
            this.imageDatas = new List<ProductImageData>();
        }


      }

      public class ProductImageData{
        public string sku { get; set; }  
        public string file_name { get; set; }
        public string image_type { get; set; }
        public string file_extension { get; set; }
        public Image image_array { get; set; }

     }

        public class OctoItem{
            public string OctoItemcode { get; set; }
        }
      /// <summary>
      /// Fits the image inside the target box, keeping its aspect ratio, and centers it on a white
      /// canvas. For example, an 800x400 source into 200x200 gives ratios 0.25 and 0.5, so it
      /// scales by 0.25 and draws a 200x100 image at y = 50. The input image is disposed, so
      /// callers must not use it afterwards.
      /// </summary>
      public static Image ResizeImage(int newWidth, int newHeight, Image stPhotoPath)
        {
            Image imgPhoto = stPhotoPath;

            int sourceWidth = imgPhoto.Width;
            int sourceHeight = imgPhoto.Height;

            //Consider vertical pics
            if (sourceWidth < sourceHeight)
            {
                int buff = newWidth;

                newWidth = newHeight;
                newHeight = buff;
            }

            int sourceX = 0, sourceY = 0, destX = 0, destY = 0;
            float nPercent = 0, nPercentW = 0, nPercentH = 0;

            nPercentW = ((float)newWidth / (float)sourceWidth);
            nPercentH = ((float)newHeight / (float)sourceHeight);
            // The smaller ratio wins so the whole image fits; the leftover space on the other axis
            // is split evenly as padding.
            if (nPercentH < nPercentW)
            {
                nPercent = nPercentH;
                destX = System.Convert.ToInt16((newWidth -
                              (sourceWidth * nPercent)) / 2);
            }
            else
            {
                nPercent = nPercentW;
                destY = System.Convert.ToInt16((newHeight -
                              (sourceHeight * nPercent)) / 2);
            }

            int destWidth = (int)(sourceWidth * nPercent);
            int destHeight = (int)(sourceHeight * nPercent);

            Bitmap bmPhoto = new Bitmap(newWidth, newHeight);
            bmPhoto.SetResolution(imgPhoto.HorizontalResolution,
                             imgPhoto.VerticalResolution);

            Graphics grPhoto = Graphics.FromImage(bmPhoto);
            // The white fill shows through as the padding bars around the scaled image.
            grPhoto.Clear(Color.White);
            grPhoto.InterpolationMode = InterpolationMode.HighQualityBicubic;

            grPhoto.DrawImage(imgPhoto,
                new Rectangle(destX, destY, destWidth, destHeight),
                new Rectangle(sourceX, sourceY, sourceWidth, sourceHeight),
                GraphicsUnit.Pixel);

            grPhoto.Dispose();
            imgPhoto.Dispose();

            return bmPhoto;
        }

        /// <summary>
        /// Expects a base64 string of gzip-compressed image bytes and decodes it in three steps:
        /// base64, then gunzip, then Image.
        /// </summary>
        public static Image DecompressString(string compressedString)
        {
            GZipStream zipStream = new GZipStream(new MemoryStream(Convert.FromBase64String(compressedString)), CompressionMode.Decompress);
            MemoryStream source = new MemoryStream();
            zipStream.CopyTo(source);
            return byteArrayToImage(source.ToArray());
        }

        public static Image byteArrayToImageOLD(byte[] bytesArr)
        {
            using (MemoryStream memstr = new MemoryStream(bytesArr))
            {
                return Image.FromStream(memstr);
            }

        }

        public static Image byteArrayToImage(byte[] bytesArr)
        {
            // The stream stays open because GDI+ reads from it for as long as the Image is in use.
            MemoryStream ms = new MemoryStream(bytesArr);
            return Image.FromStream(ms, true, false);
        }

        /// <summary>
        /// Encodes the image in the named format. Matching is exact and case-sensitive, so "jpeg"
        /// or "JPG" returns an empty array. Any exception during saving is swallowed and whatever
        /// was written so far is returned.
        /// </summary>
        public static byte[] ImageToByteArr(Image imageIn, string format)
        {
            MemoryStream ms = new MemoryStream();
            try
            {
                switch (format)
                {

                    case "jpg":
                        // The JPEG path first copies the image into a new Bitmap and saves that
                        // copy, not the original.
                        using (Bitmap bitMap = new Bitmap(imageIn))
                            bitMap.Save(ms, ImageFormat.Jpeg);
                        break;

                    case "png":
                        imageIn.Save(ms, ImageFormat.Png);
                        break;


                    case "bmp":
                        imageIn.Save(ms, ImageFormat.Bmp);
                        break;

                    case "tiff":
                        imageIn.Save(ms, ImageFormat.Tiff);
                        break;

                    case "gif":
                        imageIn.Save(ms, ImageFormat.Gif);
                        break;

                }
            }
            catch (Exception exc)
            {

            }

            return ms.ToArray();
        }

        /// <summary>
        /// A filter value of "*" or "" means no filter on that column. The other comparisons ignore
        /// case and surrounding spaces. Discontinued items are always excluded, and ImageOnly also
        /// excludes items whose picture is 50 bytes or fewer.
        /// </summary>
        public static List<ProductData> GetProductData(string  connectionStringE, string InvGroup, string InvType, string InvBrand, TableOption tableOption, ImageOption imageOption)
        {
         

         List<ProductData> products = new List<ProductData>();
            using (eCommDataContext eComm = new eCommDataContext(connectionStringE))
            {
                // Starts from an always-true predicate so each optional filter can be ANDed on in
                // turn.
                System.Linq.Expressions.Expression<Func<Inventory,bool>>  IWhereClause = PredicateBuilder.True<Inventory>();

                if (InvGroup != "*" && InvGroup != "" )
                {
                   IWhereClause = PredicateBuilder.And(IWhereClause, I => I.InvGroup.ToUpper().Trim() == InvGroup.ToUpper().Trim());
                }
                if (InvType != "*" && InvType != "")
                {
                    IWhereClause = PredicateBuilder.And(IWhereClause, I => I.InvType.ToUpper().Trim() == InvType.ToUpper().Trim());
                }
                if (InvBrand != "*" && InvBrand != "")
                {

                    IWhereClause = PredicateBuilder.And(IWhereClause, I => I.InvBrand.ToUpper().Trim() == InvBrand.ToUpper().Trim());
                }

                if (imageOption == ImageOption.ImageOnly)
                {
                    // ImageOnly keeps items whose Picture, the exported picture, holds more than 50
                    // bytes.
                    IWhereClause = PredicateBuilder.And(IWhereClause, I => I.Picture.Length > 50);
                }

                IWhereClause = PredicateBuilder.And(IWhereClause, I => I.Discountinued == false);

            try
            {
               // Stock comes from BranchInventoryAlias for alias items and from BranchInventories
               // for the rest, in both cases only from branches with AllowEComm. A total of zero
               // or less gives quantity 0, "outofstock" and "0", so branch quantities of 3 and -5
               // produce 0. Any query error is swallowed and leaves the list empty.
               products = eComm.Inventories.Where(IWhereClause)
.Select(x => new ProductData() {
   sku = x.ItemCode, 
   name = clsGeneral.TitleCaseString(x.Description), 
   type = x.IsAlias == true ? "variable" : "simple",
   published = "1", 
   featured = "0", 
   short_description = x.Description, 
   description = x.Description,  
   tax_status = "taxable", 
   tax_class = "VAT", 
   stock_quantity = x.IsAlias == true ? (x.BranchInventoryAlias.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) > 0 ? (int)x.BranchInventoryAlias.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) : 0) : (x.BranchInventories.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) > 0 ? (int)x.BranchInventories.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) : 0), 
   stock_status = x.IsAlias == true ? (x.BranchInventoryAlias.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) > 0 ? "instock" : "outofstock") : (x.BranchInventories.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) > 0 ? "instock" : "outofstock"), 
   in_stock = x.IsAlias == true ? (x.BranchInventoryAlias.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) > 0 ? "1" : "0") : (x.BranchInventories.Where(b => b.BranchConnection.AllowEComm == true).Sum(a => a.OnHandQty) > 0 ? "1" : "0"), 
   low_stock_amount = "0", 
   backorders_allowed = "false", 
   sold_individually = "false",
   allow_customer = "0", 
   regular_price = "0", 
   categories = clsGeneral.TitleCaseString(x.InvGroup), 
   tags = clsGeneral.TitleCaseString(x.InvType), 
   shipping_class = "", 
   images = x.Picture.Length > 0 == true ? x.ItemCode+".img" : "",
   parent_id = x.ItemCode, 
   grouped_products = x.ItemCode, 
   cross_sell_ids = x.ItemCode

   }).ToList();

            }
            catch(Exception exc)
            {

            }
            }



         // This loop runs after the query's context is disposed; each helper it calls opens its
         // own context.
         foreach (ProductData p in products)
            {
               // Must run before GetRegularPrice, which reads the WebPrice this call has just
               // written.
               UpdateWebPrice(connectionStringE, p.sku);
            
               // "F2" in the invariant culture has no group separators, so 1234.5 becomes "1234.50".
               p.regular_price = GetRegularPrice(connectionStringE, p.sku).ToString("F2", System.Globalization.CultureInfo.InvariantCulture);

                // Only items with a non-empty picture got the placeholder name, so only they load
                // and attach an image.
                if (p.images != "" )
                {
                    ProductImageData imageData = new ProductImageData();
                    string extension;

                    imageData.sku = p.sku;
                    // The picture is decoded a second time here; extension is set from the picture
                    // bytes by PictureHelper.
                    imageData.image_array = GetPict1Image(connectionStringE, p.sku, out extension);
                    imageData.image_type = "Main";
                    imageData.file_name = p.sku +"-1."+extension;
                    imageData.file_extension = extension;
                    p.imageDatas.Add(imageData);

                    // Replaces the ".img" placeholder with the same sku + "-1." + extension name
                    // given to the attached image.
                    p.images = p.sku + "-1." + extension;
                }
            }

            return products;

        }

      /// <summary>
      /// Sets WebPrice to the highest Selling price across all branches of the item, including ones
      /// without AllowEComm; 9.99 and 12.50 give 12.50. The item must exist; one without branch rows
      /// keeps the WebPrice it has.
      /// </summary>
      public static void UpdateWebPrice(string connectionStringE, string ItemCode)
        {
            using (eCommDataContext eComm = new eCommDataContext(connectionStringE))
            {
                // The nullable cast makes Max return null for an item with no branch rows instead
                // of throwing.
                Double? selling = eComm.Inventories.Where(x=>x.ItemCode==ItemCode).FirstOrDefault().BranchInventories.Max(x=>(Double?)x.Selling);
                if (selling.HasValue)
                    eComm.ExecuteCommand("UPDATE Inventory set WebPrice  = {0} WHERE ItemCode = {1}", selling, ItemCode);  
            }
        }
      /// <summary>
      /// Returns the stored WebPrice, or 0 when no item has that code.
      /// </summary>
      public static Double GetRegularPrice(string connectionStringE, string ItemCode)
        {
            Double price=0;
            using (eCommDataContext eComm = new eCommDataContext(connectionStringE))
            {
                 price = eComm.Inventories.Where(x => x.ItemCode == ItemCode).Select(x => x.WebPrice).FirstOrDefault();
            }
            return price;
        }

      /// <summary>
      /// Loads the item's Picture bytes, reports their extension through fileExtension, and decodes
      /// them into an Image. The item must exist and have a picture. The context is disposed when
      /// the method ends.
      /// </summary>
      public static System.Drawing.Image GetPict1Image(string connectionStringE, string ItemCode, out string fileExtension)
      {
          
        using eCommDataContext eComm = new eCommDataContext(connectionStringE);
        Inventory inv = eComm.Inventories.Where(x=>x.ItemCode == ItemCode).FirstOrDefault();
        byte[] imgData = inv.Picture.ToArray();
        fileExtension = PictureHelper.TryGetExtension(imgData);
        return byteArrayToImage(imgData);
       
    
      }
      /// <summary>
      /// Only FromOcto rows with more than 50 bytes of picture are processed, in item-code order.
      /// Codes found as an Inventory item code are updated by code; otherwise codes found as an
      /// Inventory barcode are updated by barcode, and any remaining codes are skipped.
      /// </summary>
      public static void ProcessOCTOData(string connectionStringE)  
      {  
          using (eCommDataContext eComm = new eCommDataContext(connectionStringE))
          {
            // ToList completes the read before the loop, and each update opens its own context.
            foreach (var item in eComm.FromOctos.Where(x => x.Picture.Length > 50).OrderBy(x => x.ItemCode).Select(x =>new OctoItem(){OctoItemcode = x.ItemCode}).ToList())
            {
                    
                  if (clsInventoryProcessing.IsItemInMasterInventoryByItemCode(connectionStringE, item.OctoItemcode))
                  {
                     UpdateItemFromOCTO(connectionStringE, item.OctoItemcode,false);
                  }
                  else if (clsInventoryProcessing.IsItemInMasterInventoryByBarcode(connectionStringE, item.OctoItemcode))
                  {
                     UpdateItemFromOCTO(connectionStringE, item.OctoItemcode,true);
                  }

            }

          }
    }

      /// <summary>
      /// Copies catalog, dimension and picture fields from the FromOcto row into the first
      /// Inventory row matched by item code, or by barcode when IsBarcode is true. If any lookup or
      /// cast throws, the catch returns and nothing is submitted.
      /// </summary>
      public static void UpdateItemFromOCTO(string connectionStringE, string Itemcode, bool IsBarcode)
      {
            try
            {
                using (eCommDataContext eCommd = new eCommDataContext(connectionStringE))
                {
                    FromOcto Imp = new FromOcto();
                    Imp = eCommd.FromOctos.Where(x => x.ItemCode == Itemcode).FirstOrDefault();

                    Inventory I = new Inventory();

                    if (IsBarcode == true)
                    {
                        // In barcode mode the FromOcto item code is compared against
                        // Inventory.Barcode, so it updates only the first row carrying that
                        // barcode.
                        I = eCommd.Inventories.Where(x => x.Barcode == Imp.ItemCode).FirstOrDefault();
                    }
                    else
                    {
                        I = eCommd.Inventories.Where(x => x.ItemCode == Imp.ItemCode).FirstOrDefault();
                    }

                    I.is_featured = Imp.is_featured;
                    I.keywords = Imp.keywords;
                    I.LastActionDate = DateTime.Now;
                    I.Package_depth = ((Double)Imp.Package_depth);
                    I.Package_height = ((Double)Imp.Package_height);
                    I.Package_weight = ((Double)Imp.Package_weight);
                    I.Package_width = ((Double)Imp.Package_width);
                    I.PublishWeb = Imp.PublishWeb;
                    I.Product_depth = ((Double)Imp.Product_depth);
                    I.Product_height = ((Double)Imp.Product_height);
                    I.Product_weight = ((Double)Imp.Product_weight);
                    I.Product_width = ((Double)Imp.Product_width);
                    // The short description goes into both Description and product_description,
                    // while the FromOcto product_description becomes the long description.
                    I.Description = Imp.Description;
                    I.product_description = Imp.Description;
                    I.product_long_description = Imp.product_description;
                    I.restricted = Imp.restricted;
                    // WCId is reset to 0 on every update from FromOcto.
                    I.WCId = 0;
                    I.Picture = Imp.Picture;
                    I.Picture2 = Imp.Picture2;

                    eCommd.SubmitChanges();



                }
            }
            catch (Exception)
            {

                return;
            }
      }

        /// <summary>
        /// Returns the same extension GetPict1Image reports, but without decoding the image; the
        /// item must exist and have a picture.
        /// </summary>
        public static String GetImageFileExtension(string connectionStringE, string ItemCode)
        {
            using eCommDataContext eComm = new eCommDataContext(connectionStringE);
            Inventory inv = eComm.Inventories.Where(x => x.ItemCode == ItemCode).FirstOrDefault();
            byte[] imgData = inv.Picture.ToArray();
            return PictureHelper.TryGetExtension(imgData);
        }
    }
}
