/*
 * Draws small solid-colour pictures in memory and checks the product export, price, picture,
 * resize, conversion and supplier-image search helpers against them. The constructor seeds three
 * branches, one of them without eComm, and five items that differ in pictures, stock and the
 * discontinued flag. It also adds per-branch stock and prices, and alias stock for SAW.
 * GetProductData turns stock into a whole count, a status and a main picture entry.
 * ProcessOCTOData copies supplier rows onto inventory, and GetImages searches the web database's
 * supplier table by words, codes and category switches.
 */
using System;
using System.Data.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Compression;
using System.Linq;
using eCommLib;
using eCommLib.Classes;
using Xunit;
using static eCommLib.clsImageSearch;

/// <summary>
/// clsImagesExport and clsImageSearch, on small pictures drawn here.
/// </summary>
public class ImageTests
{
    /// <summary>
    /// Returns a bitmap filled with one colour; the caller must dispose it.
    /// </summary>
    static Bitmap Draw(int w, int h, Color c)
    {
        var b = new Bitmap(w, h);
        using (var g = Graphics.FromImage(b)) g.Clear(c);
        return b;
    }

    static byte[] Pic(int w, int h, ImageFormat f, Color? c = null)
    {
        // The bitmap and the stream are both disposed before the encoded bytes are returned.
        using (var b = Draw(w, h, c ?? Color.Red)) using (var ms = new MemoryStream()) { b.Save(ms, f); return ms.ToArray(); }
    }

    // A picture as a caller has it: read from bytes. (Under Mono a Bitmap made in memory, or a
    // JPEG without a density, reports 0 dpi, which ResizeImage's SetResolution refuses.)
    static Image Loaded(int w, int h) => clsImagesExport.byteArrayToImage(Pic(w, h, ImageFormat.Png));

    /// <summary>
    /// Reference pictures of different sizes, a 16x8 PNG and a 12x6 JPEG, so a size in an assertion
    /// tells which picture came back.
    /// </summary>
    static readonly byte[] Png = Pic(16, 8, ImageFormat.Png), Jpeg = Pic(12, 6, ImageFormat.Jpeg);

    public ImageTests()
    {
        using (var e = new eCommDataContext(TestDb.E))
        {
            TestDb.Clear(e, "BranchInventoryAlias", "BranchInventory", "Inventory", "BranchConnections", "FromOcto");
            // SHUT has AllowEComm false, so its stock is left out of every count below.
            var bc = new[] { "SHOP1", "SHOP2", "SHUT" }.Select(c => TestDb.Row(new BranchConnection { BranchCode = c, AllowEComm = c != "SHUT" })).ToArray();
            e.BranchConnections.InsertAllOnSubmit(bc);
            e.SubmitChanges();
            // AXE: plain item with a PNG; SAW: alias item with a JPEG (no second picture) and barcode
            // BC123; BARE: a second picture only, stock below zero; OLD: discontinued; NEW: no branch
            // rows, priced 1234.5. SHUT (no eComm) stock never counts.
            e.Inventories.InsertAllOnSubmit(new[] {
                new Inventory { ItemCode = "AXE", Description = "steel axe", InvGroup = "Tools", InvType = "Axes", InvBrand = "Acme", Picture = Png, Picture2 = Png, BranchID = bc[0].ID },
                new Inventory { ItemCode = "SAW", Barcode = "BC123", Description = "hand saw", InvGroup = "Tools", InvType = "Saws", InvBrand = "Bolt", IsAlias = true, Picture = Jpeg, BranchID = bc[0].ID },
                new Inventory { ItemCode = "BARE", Description = "bare item", InvGroup = "Garden", InvType = "Axes", InvBrand = "Acme", Picture2 = Png, BranchID = bc[0].ID },
                new Inventory { ItemCode = "NEW", Description = "new item", InvGroup = "Garden", InvType = "Rakes", InvBrand = "Acme", WebPrice = 1234.5, BranchID = bc[0].ID },
                new Inventory { ItemCode = "OLD", Description = "old axe", InvGroup = "Tools", InvType = "Axes", InvBrand = "Acme", Discountinued = true, Picture = Png, Picture2 = Png, BranchID = bc[0].ID },
            }.Select(TestDb.Row));
            // AXE has 2.5 + 1.25 = 3.75 units over the eComm branches, and this is exported as the
            // whole count 3. SHUT's 100 units are ignored, but its price of 15 is the highest, and
            // AXE's exported price is 15.00.
            foreach (var (code, b, qty, price) in new[] { ("AXE", 0, 2.5, 9.99), ("AXE", 1, 1.25, 12.5), ("AXE", 2, 100.0, 15.0), ("SAW", 0, 0.0, 20.0), ("BARE", 0, -1.0, 3.0), ("OLD", 0, 1.0, 3.0) })
                e.BranchInventories.InsertOnSubmit(TestDb.Row(new BranchInventory { BranchID = bc[b].ID, ItemCode = code, OnHandQty = qty, Selling = price }));
            // SAW's own branch stock is 0 and its alias stock is 3 and -1 at the eComm branches,
            // so the exported count is 3 - 1 = 2; SHUT's 50 units are not added.
            foreach (var (b, qty) in new[] { (0, 3.0), (1, -1.0), (2, 50.0) })
                e.BranchInventoryAlias.InsertOnSubmit(TestDb.Row(new BranchInventoryAlia { BranchID = bc[b].ID, ItemCode = "SAW", OnHandQty = qty }));
            e.SubmitChanges();
        }
    }

    [Fact]
    public void GetProductData_FiltersStockPriceAndMainPicture()
    {
        // Both '*' and an empty string mean no filter on group, type or brand. OLD is dropped as
        // discontinued, and NEW appears even though it has no branch rows.
        var all = clsImagesExport.GetProductData(TestDb.E, "*", "", "*", clsImagesExport.TableOption.InventoryTable, clsImagesExport.ImageOption.All);
        Assert.Equal(new[] { "AXE", "BARE", "NEW", "SAW" }, all.Select(p => p.sku).OrderBy(s => s));
        var axe = all.Single(p => p.sku == "AXE");
        // The description is exported in title case, the group as categories and the type as tags;
        // an alias item is 'variable' and a plain one 'simple'.
        Assert.Equal((3, "instock", "1", "simple", "Steel Axe", "Tools", "Axes"), (axe.stock_quantity, axe.stock_status, axe.in_stock, axe.type, axe.name, axe.categories, axe.tags));
        Assert.Equal("15.00", axe.regular_price);
        var img = axe.imageDatas.Single();
        // Only the main picture is exported, named as sku-1 with the extension read from its
        // bytes, and images holds that file name.
        Assert.Equal(("AXE", "Main", "AXE-1.png", "png", "AXE-1.png"), (img.sku, img.image_type, img.file_name, img.file_extension, axe.images));
        Assert.Equal(new Size(16, 8), img.image_array.Size);
        var saw = all.Single(p => p.sku == "SAW");
        Assert.Equal((2, "instock", "1", "variable", "SAW-1.jpg"), (saw.stock_quantity, saw.stock_status, saw.in_stock, saw.type, saw.images));
        var bare = all.Single(p => p.sku == "BARE");
        // BARE has only a second picture and stock of -1, so it gets no image entries and its
        // count is held at 0 rather than going negative.
        Assert.Equal((0, "outofstock", "0", "", 0), (bare.stock_quantity, bare.stock_status, bare.in_stock, bare.images, bare.imageDatas.Count));
        var neu = all.Single(p => p.sku == "NEW");
        // With no branch rows, NEW's price comes from WebPrice with two decimals and its stock is
        // 0.
        Assert.Equal(("1234.50", 0, "outofstock"), (neu.regular_price, neu.stock_quantity, neu.stock_status));

        // Filters ignore case and surrounding spaces; BARE (Garden) and OLD drop out.
        Assert.Equal(new[] { "AXE" }, clsImagesExport.GetProductData(TestDb.E, " tools ", "AXES", "acme", clsImagesExport.TableOption.InventoryTable, clsImagesExport.ImageOption.All).Select(p => p.sku));
        // ImageOnly keeps only items with a main picture: AXE and SAW, but not BARE or NEW.
        Assert.Equal(new[] { "AXE", "SAW" }, clsImagesExport.GetProductData(TestDb.E, "", "*", "", clsImagesExport.TableOption.InventoryTable, clsImagesExport.ImageOption.ImageOnly).Select(p => p.sku).OrderBy(s => s));
    }

    [Fact]
    public void WebPrice_HighestSellingOverAllBranches()
    {
        // The highest Selling price over every branch, SHUT included, is stored: 15 against 9.99
        // and 12.5.
        clsImagesExport.UpdateWebPrice(TestDb.E, "AXE");
        Assert.Equal(15.0, clsImagesExport.GetRegularPrice(TestDb.E, "AXE"));
        // An unknown item gives 0 rather than an error.
        Assert.Equal(0.0, clsImagesExport.GetRegularPrice(TestDb.E, "NONE"));
    }

    [Fact]
    public void ItemPicture_ExtensionFromBytes()
    {
        // The extension is worked out from the picture bytes, so SAW's JPEG gives 'jpg' and AXE's
        // PNG gives 'png'.
        Assert.Equal("jpg", clsImagesExport.GetImageFileExtension(TestDb.E, "SAW"));
        Assert.Equal(new Size(12, 6), clsImagesExport.GetPict1Image(TestDb.E, "SAW", out var ext).Size);
        Assert.Equal("jpg", ext);
        Assert.Equal("png", clsImagesExport.GetImageFileExtension(TestDb.E, "AXE"));
    }

    [Fact]
    public void ProcessOCTOData_CopiesSupplierDataByItemCodeThenBarcode()
    {
        var big = Pic(20, 20, ImageFormat.Png, Color.Blue);
        using (var e = new eCommDataContext(TestDb.E))
        {
            // 'axe' matches AXE by item code in another case, 'BC123' matches SAW only by its
            // barcode, GHOST matches nothing, and BARE's row carries bytes that are not a readable
            // picture.
            e.FromOctos.InsertAllOnSubmit(new[] { ("axe", big), ("BC123", big), ("GHOST", big), ("BARE", new byte[10]) }.Select(o => new FromOcto {
                ItemCode = o.Item1, Description = "Octo " + o.Item1, product_description = "Long " + o.Item1, keywords = "kw", is_featured = true, PublishWeb = true, restricted = true,
                Package_depth = 1, Package_height = 2, Package_weight = 3, Package_width = 4, Product_depth = 5, Product_height = 6, Product_weight = 7, Product_width = 8, Picture = o.Item2, Picture2 = o.Item2 }));
            // Every item starts with WCId 42, so the test can see which items the copy reset to 0.
            e.ExecuteCommand("UPDATE Inventory SET WCId = 42");
            e.SubmitChanges();
        }
        clsImagesExport.ProcessOCTOData(TestDb.E);
        // An unknown item code changes nothing and raises no error.
        clsImagesExport.UpdateItemFromOCTO(TestDb.E, "NOSUCH", false);
        using (var e = new eCommDataContext(TestDb.E))
        {
            var axe = e.Inventories.Single(i => i.ItemCode == "AXE");
            // Description and product_description both take the supplier's short text,
            // product_long_description takes the long text, and WCId is reset to 0.
            Assert.Equal(("Octo axe", "Octo axe", "Long axe", "kw", true, true, true, 0), (axe.Description, axe.product_description, axe.product_long_description, axe.keywords, axe.is_featured, axe.PublishWeb, axe.restricted, axe.WCId));
            Assert.Equal(new[] { 1.0, 2, 3, 4, 5, 6, 7, 8 }, new[] { axe.Package_depth, axe.Package_height, axe.Package_weight, axe.Package_width, axe.Product_depth, axe.Product_height, axe.Product_weight, axe.Product_width });
            Assert.Equal(big, axe.Picture.ToArray());
            Assert.Equal(big, axe.Picture2.ToArray());
            var saw = e.Inventories.Single(i => i.ItemCode == "SAW");
            Assert.Equal(("Octo BC123", 0), (saw.Description, saw.WCId));
            Assert.Equal(big, saw.Picture.ToArray());
            var bare = e.Inventories.Single(i => i.ItemCode == "BARE");
            // BARE's supplier row, whose picture cannot be read, is not applied at all: the
            // description, WCId and empty picture stay as they were.
            Assert.Equal(("bare item", 42), (bare.Description, bare.WCId));
            Assert.Null(bare.Picture);
        }
    }

    [Fact]
    public void ResizeImage_FitsCentresOnWhiteAndTurnsBoxForPortrait()
    {
        // 80x60 into a 40x40 box: the scale min(40/80, 40/60) = 0.5 gives 40x30, centred with 5
        // white rows above and below, at 96 dpi.
        var land = clsImagesExport.ResizeImage(40, 40, Loaded(80, 60));
        Assert.Equal((new Size(40, 40), 96f), (land.Size, land.HorizontalResolution));
        var b = (Bitmap)land;
        Assert.Equal((Color.White.ToArgb(), Color.Red.ToArgb(), Color.White.ToArgb()), (b.GetPixel(20, 1).ToArgb(), b.GetPixel(20, 20).ToArgb(), b.GetPixel(20, 38).ToArgb()));
        Assert.Equal(Color.Red.ToArgb(), b.GetPixel(1, 20).ToArgb());
        // A 20x60 portrait into 60x30: the box turns to 30x60, the picture stays 20x60 at x 5..25.
        var port = (Bitmap)clsImagesExport.ResizeImage(60, 30, Loaded(20, 60));
        Assert.Equal(new Size(30, 60), port.Size);
        // x 2 and x 27 lie outside the picture's 5..25 span and stay white; x 15 lies inside it.
        Assert.Equal((Color.White.ToArgb(), Color.Red.ToArgb(), Color.White.ToArgb()), (port.GetPixel(2, 30).ToArgb(), port.GetPixel(15, 30).ToArgb(), port.GetPixel(27, 30).ToArgb()));
    }

    [Fact]
    public void Conversions_BytesImagesAndGzip()
    {
        using (var img = Draw(10, 5, Color.Lime))
        {
            foreach (var f in new[] { "jpg", "png", "bmp", "tiff", "gif" })
            {
                // Each format name round-trips: the bytes' own signature gives back the same
                // extension, and decoding keeps the 10x5 size.
                var bytes = clsImagesExport.ImageToByteArr(img, f);
                Assert.Equal(f, PictureHelper.TryGetExtension(bytes));
                Assert.Equal(new Size(10, 5), clsImagesExport.byteArrayToImage(bytes).Size);
            }
            // Format names are case-sensitive: 'PNG' yields an empty array, not an exception.
            Assert.Empty(clsImagesExport.ImageToByteArr(img, "PNG"));
        }
        Assert.Equal(new Size(16, 8), clsImagesExport.byteArrayToImageOLD(Png).Size);
        var ms = new MemoryStream();
        // Disposing the GZip stream flushes the compressed data into ms before it is read back.
        using (var z = new GZipStream(ms, CompressionMode.Compress)) z.Write(Png, 0, Png.Length);
        // DecompressString takes base64 text of gzipped picture bytes and returns the decoded
        // picture.
        var back = (Bitmap)clsImagesExport.DecompressString(Convert.ToBase64String(ms.ToArray()));
        Assert.Equal((16, 8, Color.Red.ToArgb()), (back.Width, back.Height, back.GetPixel(3, 3).ToArgb()));
    }

    [Fact]
    public void GetImages_SearchOptionsAndSwitches()
    {
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            TestDb.Clear(f, "FromOctoeComm");
            // A1 and A4 share a description; A4 lacks a main picture and A3 lacks a second one.
            f.FromOctoeComms.InsertAllOnSubmit(new[] {
                ("A1", "Red steel axe", "Tools", "Axes", "Acme"), ("A2", "Blue steel saw", "Tools", "Saws", "Acme"),
                ("A3", "Red plastic bucket", "Garden", "Buckets", "Other"), ("A4", "Red steel axe", "Tools", "Axes", "Acme") }
                .Select(r => new FromOctoeComm { ItemCode = r.Item1, Description = r.Item2, InvGroup = r.Item3, InvType = r.Item4, InvBrand = r.Item5,
                    Picture = r.Item1 == "A4" ? null : (Binary)Png, Picture2 = r.Item1 == "A3" ? null : (Binary)Jpeg, image_type = "Main", file_extension = "png" }));
            f.SubmitChanges();
        }
        // The item searched for has A3 as its code and A2 as its barcode, with group, type and
        // brand in mixed case and with spaces.
        var inv = new InventoryOnly { ItemCode = "A3", Barcode = "A2", InvGroup = " tools", InvType = "SAWS ", InvBrand = "other" };
        string[] Find(SearchOptions o, string s, bool g = false, bool t = false, bool b = false) => GetImages(TestDb.F, inv, o, s, g, t, b).Select(i => i.ItemCode).OrderBy(c => c).ToArray();
        // Any matches rows that contain at least one word, ignoring case: 'red' hits A1 and A3,
        // and 'saw' hits A2. A4 never appears because it has no main picture.
        Assert.Equal(new[] { "A1", "A2", "A3" }, Find(SearchOptions.Any, "RED saw"));
        // All needs every word to be present, in any order.
        Assert.Equal(new[] { "A1" }, Find(SearchOptions.All, "steel red"));
        // Barcode and Itemcode ignore the search text and match the item's barcode or item code
        // against ItemCode.
        Assert.Equal(new[] { "A2" }, Find(SearchOptions.Barcode, "x"));
        Assert.Equal(new[] { "A3" }, Find(SearchOptions.Itemcode, "x"));
        // A missing second picture comes back as a null Pic2.
        Assert.Null(GetImages(TestDb.F, inv, SearchOptions.Itemcode, "", false, false, false).Single().Pic2);
        // An undefined option value returns nothing.
        Assert.Empty(Find((SearchOptions)9, "red"));
        // g adds the item's group 'tools', trimmed and in any case, to the word search, leaving
        // A1, since A3 is in Garden.
        Assert.Equal(new[] { "A1" }, Find(SearchOptions.Any, "red", g: true));
        // t filters on the type 'SAWS', so of the steel rows only A2 is left.
        Assert.Equal(new[] { "A2" }, Find(SearchOptions.Any, "steel", t: true));
        // b filters on the brand 'other'; with All and no words every row passes the word test,
        // which leaves A3.
        Assert.Equal(new[] { "A3" }, Find(SearchOptions.All, "", b: true));
        var hit = GetImages(TestDb.F, inv, SearchOptions.Barcode, "", false, false, false).Single();
        // The image type and extension come from the row's stored columns, not from the picture
        // bytes.
        Assert.Equal(("A2", "A2", "Blue steel saw", "Main", "png"), (hit.ItemCode, hit.Barcode, hit.Description, hit.ImageType, hit.extension));
        // Both pictures are decoded: Pic1 is the 16x8 PNG and Pic2 the 12x6 JPEG.
        Assert.Equal((new Size(16, 8), new Size(12, 6)), (hit.Pic1.Size, hit.Pic2.Size));
    }
}
