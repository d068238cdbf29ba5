/*
 * Finds stored inventory pictures and returns them as Image objects. GetImages builds a filter
 * from optional group, type and brand matches plus a non-null first picture, and loads the
 * matching ids, item codes and descriptions into TempOcto rows. It then narrows those rows in
 * memory by the chosen SearchOptions mode. Each remaining row is read again by id, and its picture
 * bytes are turned into an ImageFound through clsImagesExport.byteArrayToImage.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using eCommLib.Classes;

namespace eCommLib {
    public static class clsImageSearch {
        /// <summary>
        /// The flags group, type and brand choose which fields of inv must match. searchString is
        /// used only by the Any and All modes.
        /// </summary>
        public static List<ImageFound> GetImages(string connectionStringF, InventoryOnly inv, SearchOptions searchOptions, string searchString
            , bool group, bool type, bool brand) {
            List<ImageFound> imagesFound = new List<ImageFound>();

            using (FeroxeCommDataContext dB = new FeroxeCommDataContext(connectionStringF)) {

                // The predicate starts as true, so with every flag false only the picture filter
                // below applies. Each enabled field is compared after upper-casing and trimming
                // both sides.
                var predicate = PredicateBuilder.True<FromOctoeComm>();
                if (group) {
                    predicate = predicate.And(i => (i.InvGroup.ToUpper().Trim() == inv.InvGroup.ToUpper().Trim()));
                }
                if (type) {
                    predicate = predicate.And(i => (i.InvType.ToUpper().Trim() == inv.InvType.ToUpper().Trim()));
                }
                if (brand) {
                    predicate = predicate.And(i => (i.InvBrand.ToUpper().Trim() == inv.InvBrand.ToUpper().Trim()));
                }
                // Rows without a first picture are excluded, which lets Picture.ToArray() below
                // run on every match. A missing second picture gives a null Pic2.
                predicate = predicate.And(i => i.Picture != null);

                // Only id, item code and description are fetched here, and the word matching runs
                // in memory on this list.
                var octoItems = dB.FromOctoeComms.Where(predicate)
                    .Select(x => new TempOcto { Barcode = x.ItemCode, Description = x.Description, id = x.Id }).ToList();

                // Splitting on single spaces yields an empty word for doubled spaces. Contains("")
                // is true, so under Any such a search matches every row.
                var descriptionArr = searchString.Split(' ');
                
               List<TempOcto> items = new List<TempOcto>();
                // An unknown enum value falls to the default branch and returns an empty list.
                switch (searchOptions) {
                    case SearchOptions.Any:
                        items = octoItems.Where(octo =>
                            descriptionArr.Any(w => octo.Description.ToLower().Contains(w.ToLower()))).ToList();
                        break;
                    case SearchOptions.All:
                        items = octoItems.Where(octo =>
                            descriptionArr.All(w => octo.Description.ToLower().Contains(w.ToLower()))).ToList();
                        break;
                    case SearchOptions.Barcode:
                        // TempOcto.Barcode holds the item code, so this mode compares item codes
                        // against inv.Barcode.
                        items = octoItems.Where(x => x.Barcode == inv.Barcode).ToList();
                        break;
                    case SearchOptions.Itemcode:
                        items = octoItems.Where(x => x.Barcode == inv.ItemCode).ToList();
                        break;
                    default:
                        items = new List<TempOcto>();
                        break;
                }
                // make list
                
                
                
                foreach (var item in items) {
                    
               
                    // A second query runs for each matched row to load its picture columns. A row
                    // deleted in between is skipped by the null check.
                    var dbitem = dB.FromOctoeComms.FirstOrDefault(x => x.Id == item.id);
                    if (dbitem != null) {
                        // Barcode is filled with the item code as well, matching the earlier
                        // projection.
                        ImageFound img = new ImageFound {
                            ItemCode = dbitem.ItemCode
                            , Barcode = dbitem.ItemCode
                            , Description = item.Description
                            , Pic1 = clsImagesExport.byteArrayToImage(dbitem.Picture.ToArray()),
                            Pic2 = dbitem.Picture2 == null ? null : clsImagesExport.byteArrayToImage(dbitem.Picture2.ToArray())
                            ,
                            ImageType = dbitem.image_type
                            ,
                            extension = dbitem.file_extension
                        };
                        imagesFound.Add(img);
                    }
                }
            }

            return imagesFound;
        }

        public class ImageFound {
            public int id {
                set;
                get;
            }
            public string ItemCode {
                set;
                get;
            }
            public string Barcode {
                set;
                get;
            }
            public string Description {
                set;
                get;
            }
            public string ImageType {
                set;
                get;
            }
            public string extension {
                set;
                get;
            }
            public Image Pic1 {
                set;
                get;
            }
            public Image Pic2 {
                set;
                get;
            }
        }

        /// <summary>
        /// Any means at least one word must appear in the description and All means every word
        /// must. Barcode and Itemcode match the item code exactly.
        /// </summary>
        public enum SearchOptions {
            Any, All, Barcode, Itemcode
        }

        /// <summary>
        /// Holds the lightweight projection used for filtering before the pictures are loaded.
        /// </summary>
        public class TempOcto {
            public int id {
                set;
                get;
            }
            public string Barcode {
                set;
                get;
            }
            public string Description {
                set;
                get;
            }
        }
    }
}
