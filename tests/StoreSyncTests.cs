/*
 * Tests the sync jobs of clsInventoryProcessing against the store web service and two local
 * databases, reached through TestDb.F and TestDb.E. xUnit builds a new instance for every test, so
 * the constructor runs first each time: it points the static Constants at the service and empties
 * the tables the jobs write, so the row counts in the asserts see only rows the test itself put
 * in. Each test seeds rows with Put, runs one job, then reads whole tables back with All and
 * compares them with what the service reports. Several tests point Constants.ProductURL at an
 * unserved path to reach the failure branch, and that change lasts only until the next constructor
 * run.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Threading.Tasks;
using eCommLib;
using eCommLib.Classes;
using eCommLib.RestClasses;
using Xunit;
using Category = eCommLib.Category;

/// <summary>
/// clsInventoryProcessing's store sync jobs, between the web services stand-in (the store) and
/// the local RenrovanComm and TelvoZo databases. Names made here carry Run, since the store keeps
/// what earlier runs added for as long as the stand-in runs.
/// </summary>
public class StoreSyncTests
{
    /// <summary>
    /// Key is also set as Constants.ApiKey, so the jobs and the test's own RestService requests
    /// authenticate the same way. Store is the value ProductURL is reset to before every test.
    /// </summary>
    const string Key = "stub-api-key-0001", Store = "http://127.0.0.1:5080/store/product/";
    /// <summary>
    /// Ticks divided by 10000 gives milliseconds, and the modulo keeps the last eight digits:
    /// 63850000012345 ms gives "12345". Because the field is static, every test in one process
    /// shares the same suffix, which is why some tests add "s" or "a" to it.
    /// </summary>
    static readonly string Run = (DateTime.Now.Ticks / 10000 % 100000000).ToString();

    /// <summary>
    /// Every setting here is static and global, so it must be reset on each construction. Otherwise
    /// a test that broke ProductURL would make every test after it fail.
    /// </summary>
    public StoreSyncTests()
    {
        Constants.ApiKey = Key;
        Constants.ProductURL = Store;
        Constants.OrderURL = "http://127.0.0.1:5080/store/order/";
        PubClass.UserName = "synctest";
        // The catalogue tables in TestDb.F are cleared, because tests such as the category sync
        // assert the exact row count "store count + 1".
        using (var f = new FeroxeCommDataContext(TestDb.F))
            TestDb.Clear(f, "Categories", "Tags", "Brands", "Calibres", "Attributes", "AttributeTerms", "ShippingClasses");
        // The inventory and branch tables in TestDb.E are cleared for the delete and on-hand
        // tests, which count or sum every row.
        using (var e = new eCommDataContext(TestDb.E))
            TestDb.Clear(e, "BranchInventoryAlias", "BranchInventory", "Inventory", "BranchConnections");
    }

    /// <summary>
    /// Inserts one row through a plain DataContext, using TestDb.F unless another connection string
    /// is given, and returns the object that was passed in. Callers read its key field afterwards
    /// to find the same row again in All's results.
    /// </summary>
    static T Put<T>(T row, string cs = null) where T : class
    {
        using (var db = new DataContext(cs ?? TestDb.F))
        {
            db.GetTable<T>().InsertOnSubmit(TestDb.Row(row));
            db.SubmitChanges();
        }
        return row;
    }

    /// <summary>
    /// A new DataContext is built on every call, so no entity cached by an earlier context hides
    /// what a job has committed since.
    /// </summary>
    static List<T> All<T>(string cs = null) where T : class
    {
        using (var db = new DataContext(cs ?? TestDb.F)) return db.GetTable<T>().ToList();
    }

    /// <summary>
    /// The JSON is built by string concatenation with the name "Sync &lt;sku&gt;", so callers pass
    /// plain SKUs made from a prefix and Run. Only the product part of the response is returned.
    /// </summary>
    static async Task<eCommLib.RestClasses.Product> StoreProduct(string sku) =>
        (await RestService.SubmitAddProduct("{\"name\":\"Sync " + sku + "\",\"sku\":\"" + sku + "\"}")).product;

    /// <summary>For the async void jobs, which return before their work is done.</summary>
    static async Task WaitFor(Func<Task<bool>> done)
    {
        // Polls at most 100 times, 100 ms apart, so it waits about 10 s at most. done() is checked
        // before each delay, and a timeout returns silently, leaving the assert that follows to
        // report the failure.
        for (int i = 0; i < 100 && !await done(); i++) await Task.Delay(100);
    }

    /// <summary>
    /// The service's category list is expected to contain "Knives &amp; Tools" as id 15 and
    /// "optics" as id 17. The stale or missing ids seeded below must be replaced by those.
    /// </summary>
    [Fact]
    public async Task UpdateCategoriesFromEcomm_RelinksByNameAndAddsTheRest()
    {
        // The stale CatID 99 must be overwritten by matching on the name, with the service's
        // "&amp;" decoded to "&".
        var amp = Put(new Category { CatName = "Knives & Tools", CatID = 99 });
        // The lower-case name must still match, so the match ignores case.
        var lower = Put(new Category { CatName = "optics" });
        // This name is not in the store. The job must keep the row but clear CatID and ParentID.
        var gone = Put(new Category { CatName = "Gone " + Run, CatID = 77, ParentID = 15, Published = true });
        var resp = await RestService.GetCategoryList(new GetCategoryListRequest { ApiKey = Key });
        // The expected values are decoded and lower-cased the same way, because the local rows may
        // keep their own casing.
        var expected = resp.categories.Select(c => (c.name.Replace("&amp;", "&").ToLower(), c.id, c.parent)).OrderBy(c => c.id).ToList();

        clsInventoryProcessing.UpdateCategoriesFromEcomm(TestDb.F, resp);

        var rows = All<Category>();
        // Every store category must appear exactly once among the linked rows, so the two relinked
        // rows must not be added a second time.
        Assert.Equal(expected, rows.Where(c => c.CatID > 0).OrderBy(c => c.CatID).Select(c => (c.CatName.ToLower(), c.CatID, c.ParentID)));
        // The single extra row is the unmatched "Gone" row, so nothing else may be created.
        Assert.Equal(expected.Count + 1, rows.Count);
        var k = rows.Single(c => c.Id == amp.Id);
        // A relinked row also gets a slug-like Description, Display "default" and Published true.
        Assert.Equal((15, "knives-tools", "default", true), (k.CatID, k.Description, k.Display, k.Published));
        Assert.Equal(17, rows.Single(c => c.Id == lower.Id).CatID);
        var g = rows.Single(c => c.Id == gone.Id);
        // Published stays true: unlinking clears only the ids.
        Assert.Equal((0, 0, true), (g.CatID, g.ParentID, g.Published));
    }

    [Fact]
    public async Task UpdateTagsFromEcomm_RelinksByNameAndAddsTheRest()
    {
        // TagID 5 is stale. The service lists this tag as id 32.
        var amp = Put(new Tag { TagName = "Camping & Hiking", TagID = 5 });
        var gone = Put(new Tag { TagName = "Gone " + Run, TagID = 6, Published = true });
        var resp = await RestService.GetTagList(new GetTagListRequest { ApiKey = Key });
        // Unlike categories, tag names are compared with their case kept, after only "&amp;" is
        // decoded.
        var expected = resp.tags.Select(t => (t.name.Replace("&amp;", "&"), t.id, t.slug)).OrderBy(t => t.id).ToList();

        clsInventoryProcessing.UpdateTagsFromEcomm(TestDb.F, resp);

        var rows = All<Tag>();
        Assert.Equal(expected, rows.Where(t => t.TagID > 0).OrderBy(t => t.TagID).Select(t => (t.TagName, t.TagID, t.Slug)));
        Assert.Equal(expected.Count + 1, rows.Count);
        var c = rows.Single(t => t.id == amp.id);
        Assert.Equal((32, "camping-hiking", true), (c.TagID, c.Description, c.Published));
        // The unmatched tag is kept, with TagID cleared and Published left unchanged.
        Assert.Equal((0, true), rows.Where(t => t.id == gone.id).Select(t => (t.TagID, t.Published)).Single());
    }

    [Fact]
    public async Task UpdateBrandsFromEcomm_RelinksByNameAndAddsTheRest()
    {
        // This brand has no BrandID at all and must be linked to the service's id 42 by name.
        var amp = Put(new Brand { BrandName = "Smith & Wesson" });
        var gone = Put(new Brand { BrandName = "Gone " + Run, BrandID = 6, Published = true });
        var resp = await RestService.GetBrandList(new GetBrandListRequest { ApiKey = Key });
        var expected = resp.brands.Select(b => (b.name.Replace("&amp;", "&"), b.id, b.slug)).OrderBy(b => b.id).ToList();

        clsInventoryProcessing.UpdateBrandsFromEcomm(TestDb.F, resp);

        var rows = All<Brand>();
        Assert.Equal(expected, rows.Where(b => b.BrandID > 0).OrderBy(b => b.BrandID).Select(b => (b.BrandName, b.BrandID, b.Slug)));
        Assert.Equal(expected.Count + 1, rows.Count);
        var s = rows.Single(b => b.id == amp.id);
        Assert.Equal((42, "smith-wesson", true), (s.BrandID, s.Description, s.Published));
        Assert.Equal((0, true), rows.Where(b => b.id == gone.id).Select(b => (b.BrandID, b.Published)).Single());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task AddCategory_CreatesTopAndSubCategoryAndLinksRows(bool sync)
    {
        // Both theory cases run the same checks, so the sync and async entry points must behave
        // the same.
        Func<Category, Category, bool, Task<bool>> add = async (target, selected, isSub) => sync
            ? clsInventoryProcessing.AddCategorySync(TestDb.F, target, selected, isSub)
            : await clsInventoryProcessing.AddCategory(TestDb.F, target, selected, isSub);
        // The suffix keeps the names of the two theory cases apart, because the store rejects a
        // duplicate top-level name and keeps earlier data.
        string n = Run + (sync ? "s" : "a");
        // CatName is stored lower-case and still HTML-encoded. The service must receive it decoded
        // and title-cased, as the assert on storeTop shows.
        var top = Put(new Category { CatName = "archery &amp; bows " + n, Description = "Archery & bows " + n });
        var sub = Put(new Category { CatName = "crossbows " + n, Description = "Crossbows " + n });

        Assert.True(await add(null, top, false));
        // Re-read so that top carries the CatID the job assigned, which the sub-category call
        // needs as its parent.
        top = All<Category>().Single(c => c.Id == top.Id);
        Assert.True(await add(top, sub, true));

        var storeTop = (await RestService.GetACategory(new GetSingleCategoryRequest { ApiKey = Key, CategoryID = top.CatID.ToString() })).category;
        // A top-level category goes out with parent 0 and display "default". Its slug comes from
        // the decoded name, with "&" dropped.
        Assert.Equal(("Archery & Bows " + n, "archery-bows-" + n, 0, "default", "Archery & Bows " + n), (storeTop.name, storeTop.slug, storeTop.parent, storeTop.display, storeTop.description));
        Assert.True(top.Published);
        Assert.Equal(0, top.ParentID);
        sub = All<Category>().Single(c => c.Id == sub.Id);
        var storeSub = (await RestService.GetACategory(new GetSingleCategoryRequest { ApiKey = Key, CategoryID = sub.CatID.ToString() })).category;
        // A sub-category goes out with display "subcategories" and the parent's store id.
        Assert.Equal(("Crossbows " + n, top.CatID, "subcategories"), (storeSub.name, storeSub.parent, storeSub.display));
        Assert.Equal((top.CatID, true), (sub.ParentID, sub.Published));
        // The store refuses a second top-level category of the same name.
        Assert.False(await add(null, Put(new Category { CatName = "Archery & Bows " + n, Description = "Twin " + n }), false));

        // ProductURL is repointed after this row is added, so only the job's service calls hit the
        // unserved path.
        var failed = Put(new Category { CatName = "Failed " + n, Description = "Failed" });
        Constants.ProductURL = "http://127.0.0.1:5080/store/gone/";
        Assert.False(await add(top, failed, true));
        // On failure the row is left unlinked and unpublished.
        Assert.Equal((0, 0, false), All<Category>().Where(c => c.Id == failed.Id).Select(c => (c.CatID, c.ParentID, c.Published)).Single());
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task AddUpdateTag_CreatesTagAndLinksRow(bool sync)
    {
        // The async and sync variants are checked against the same expectations.
        Func<Tag, Task<bool>> add = async t => sync ? clsInventoryProcessing.AddUpdateTagSync(TestDb.F, t) : await clsInventoryProcessing.AddUpdateTag(TestDb.F, t);
        string n = Run + (sync ? "s" : "a");
        // Both fields are HTML-encoded. The store name comes from TagName, while the slug and
        // description come from Description, all decoded and title-cased.
        var tag = Put(new Tag { TagName = "hunt &amp; fish " + n, Description = "Bow &amp; arrow " + n });

        Assert.True(await add(tag));

        tag = All<Tag>().Single(t => t.id == tag.id);
        Assert.True(tag.Published);
        var store = (await RestService.GetATag(new GetSingleTagRequest { ApiKey = Key, TagID = tag.TagID.ToString() })).tag;
        Assert.Equal(("Hunt & Fish " + n, "bow-arrow-" + n, "Bow & Arrow " + n), (store.name, store.slug, store.description));

        // The failed tag must keep TagID 0 and Published false.
        var failed = Put(new Tag { TagName = "Failed " + n, Description = "Failed" });
        Constants.ProductURL = "http://127.0.0.1:5080/store/gone/";
        Assert.False(await add(failed));
        Assert.Equal((0, false), All<Tag>().Where(t => t.id == failed.id).Select(t => (t.TagID, t.Published)).Single());
    }

    [Fact]
    public async Task AddUpdateBrand_CreatesBrandAndLinksRow()
    {
        // As with tags, the slug is built from Description ("gamo-co-" + Run), not from the brand
        // name.
        var brand = Put(new Brand { BrandName = "s &amp; w " + Run, Description = "Gamo &amp; co " + Run });

        Assert.True(await clsInventoryProcessing.AddUpdateBrand(TestDb.F, brand));

        brand = All<Brand>().Single(b => b.id == brand.id);
        Assert.True(brand.Published);
        var store = (await RestService.GetBrandList(new GetBrandListRequest { ApiKey = Key })).brands.Single(b => b.id == brand.BrandID);
        Assert.Equal(("S & W " + Run, "gamo-co-" + Run, "Gamo & Co " + Run), (store.name, store.slug, store.description));

        var failed = Put(new Brand { BrandName = "Failed " + Run, Description = "Failed" });
        Constants.ProductURL = "http://127.0.0.1:5080/store/gone/";
        // The failure result is false, and the row stays unlinked and unpublished.
        Assert.False(await clsInventoryProcessing.AddUpdateBrand(TestDb.F, failed));
        Assert.Equal((0, false), All<Brand>().Where(b => b.id == failed.id).Select(b => (b.BrandID, b.Published)).Single());
    }

    [Fact]
    public async Task UpdateAttributesFromEcomm_AddsOnlyMissingAttributes()
    {
        // Attribute 2 already exists locally with a different slug.
        Put(new eCommLib.Attribute { AttributeID = 2, name = "Colour", slug = "old-slug" });
        var resp = await RestService.GetAttributeList(new GetAttributeListRequest { ApiKey = Key });

        clsInventoryProcessing.UpdateAttributesFromEcomm(TestDb.F, resp);

        var rows = All<eCommLib.Attribute>().OrderBy(a => a.AttributeID).ToList();
        // Local ids and names must match the service exactly, so the missing attributes are added
        // and attribute 2 is not duplicated.
        Assert.Equal(resp.productAttributes.OrderBy(a => a.id).Select(a => (a.id, a.name)), rows.Select(a => (a.AttributeID, a.name)));
        // Existing rows are not updated, so the old slug survives.
        Assert.Equal("old-slug", rows.Single(a => a.name == "Colour").slug);
        var c = rows.Single(a => a.name == "Calibre");
        // A newly added attribute takes the service's slug and these fixed type, order_by and
        // has_archives values.
        Assert.Equal(("pa_calibre", "select", "menu_order", false), (c.slug, c.type, c.order_by, c.has_archives));
    }

    [Fact]
    public async Task UpdateAttributesTermsFromEcomm_StoresTermsAndLinksCalibres()
    {
        // Term 51 already exists. Its "old" slug must survive, as with attributes.
        Put(new AttributeTerm { AttributeID = 1, TermID = 51, name = "9mm", slug = "old" });
        // The padding, lower case and stale ids 9/9 show that the calibre must be matched by
        // trimmed, case-insensitive name and relinked to attribute 1, term 50.
        var relinked = Put(new Calibre { Calibre1 = " .22 lr ", AttributeID = 9, TermID = 9 });
        var resp = await RestService.GetAAttributeTerms(new GetAttributeTermsRequest { ApiKey = Key, AttributeId = "1" });
        var terms = resp.productAttributeTerms.OrderBy(t => t.id).ToList();

        // The attribute id is passed separately, because the rows are stored under it.
        clsInventoryProcessing.UpdateAttributesTermsFromEcomm(TestDb.F, resp, 1);

        var local = All<AttributeTerm>().OrderBy(t => t.TermID).ToList();
        Assert.Equal(terms.Select(t => (1, t.id, t.name)), local.Select(t => (t.AttributeID, t.TermID, t.name)));
        Assert.Equal("old", local.Single(t => t.TermID == 51).slug);
        var term22 = local.Single(t => t.TermID == 50);
        // Term 50 is new, so it gets the service's slug, menu_order stored as the string "0", and
        // count 1.
        Assert.Equal(("22-lr", "0", 1), (term22.slug, term22.menu_order, term22.count));
        var calibres = All<Calibre>();
        // Every term must end with exactly one Calibre row, and the relinked row must not gain a
        // twin.
        Assert.Equal(terms.Select(t => (t.name.ToUpper(), 1, t.id)), calibres.Select(c => (c.Calibre1.Trim().ToUpper(), c.AttributeID, c.TermID)).OrderBy(c => c.Item3));
        Assert.Equal((1, 50), calibres.Where(c => c.Id == relinked.Id).Select(c => (c.AttributeID, c.TermID)).Single());
    }

    [Fact]
    public async Task AddAttributeTerm_CreatesTermAndRelinksCalibre()
    {
        string name = "7mm Rem Mag " + Run;
        // The calibre name is upper-cased, so the relink after adding the term must ignore case.
        var calibre = Put(new Calibre { Calibre1 = name.ToUpper() });

        var resp = await clsInventoryProcessing.AddAttributeTerm(TestDb.F, 1, name);

        int id = resp.productAttributeTerm.id;
        var store = (await RestService.GetAAttributeTerms(new GetAttributeTermsRequest { ApiKey = Key, AttributeId = "1" })).productAttributeTerms.Single(t => t.id == id);
        Assert.Equal((name, "7mm-rem-mag-" + Run), (store.name, store.slug));
        // The table was empty, so the added term must be the only local row.
        Assert.Equal((1, id, name), All<AttributeTerm>().Select(t => (t.AttributeID, t.TermID, t.name)).Single());
        Assert.Equal((1, id), All<Calibre>().Where(c => c.Id == calibre.Id).Select(c => (c.AttributeID, c.TermID)).Single());

        Constants.ProductURL = "http://127.0.0.1:5080/store/gone/";
        // A failed call returns null and adds no local row.
        Assert.Null(await clsInventoryProcessing.AddAttributeTerm(TestDb.F, 1, "Failed " + Run));
        Assert.Single(All<AttributeTerm>());
    }

    [Fact]
    public async Task UpdateShippingClassesFromEcomm_AddsNewClassesUnrestricted()
    {
        // Row 61 is kept with its own name, slug and restricted flag. The sync only adds classes
        // that are missing.
        Put(new ShippingClass { SCId = 61, name = "Kept", slug = "kept", restricted = true });
        var resp = await RestService.GetShippingClassList(new GetShippingClassListRequest { ApiKey = Key });

        clsInventoryProcessing.UpdateShippingClassesFromEcomm(TestDb.F, resp);

        // Every class other than 61 is expected with restricted false.
        var expected = resp.productShippingClasses.Select(s => s.id == 61 ? (61, "Kept", "kept", true) : (s.id, s.name, s.slug, false)).OrderBy(s => s.Item1);
        Assert.Equal(expected, All<ShippingClass>().OrderBy(s => s.SCId).Select(s => (s.SCId, s.name, s.slug, s.restricted)));
    }

    [Fact]
    public async Task GetProdByPermalink_FindsProductOrGivesZero()
    {
        var p = await StoreProduct("PL-" + Run);

        Assert.Equal(p.id, await clsInventoryProcessing.GetProdByPermalink(p.permalink));
        // The permalink contains "pl-" because the product is named "Sync PL-...". Swapping that
        // fragment gives a permalink no product has, which must return 0.
        Assert.Equal(0, await clsInventoryProcessing.GetProdByPermalink(p.permalink.Replace("pl-", "none-")));
    }

    [Fact]
    public async Task DeleteProductsFromeComm_RemovesProductAndUnpublishesItems()
    {
        var p = await StoreProduct("DEL-" + Run);
        // Two rows point at the product and one points at an id the store does not have. Only the
        // first two may change.
        var items = new[] { p.id, p.id, 424242 }.Select(id => Put(new Inventory { ItemCode = "I" + id, WCId = id, PublishWeb = true }, TestDb.E)).ToArray();

        // The job returns before its work is done, so the asserts wait for both matching rows.
        clsInventoryProcessing.DeleteProductsFromeComm(TestDb.E, new List<string> { p.id.ToString() });

        await WaitFor(async () => All<Inventory>(TestDb.E).Count(i => i.WCId == 0) == 2);
        var rows = All<Inventory>(TestDb.E).OrderBy(i => i.ID).Select(i => (i.WCId, i.PublishWeb));
        // Deleted products leave their rows with WCId 0 and PublishWeb false. The unrelated row
        // stays untouched.
        Assert.Equal(new[] { (0, false), (0, false), (424242, true) }, rows);
        var gone = await RestService.GetProduct(new GetSingleProductRequest { ApiKey = Key, ProductID = p.id.ToString() });
        // Reading the deleted product must now fail.
        Assert.Equal(CallStatusFlag.Failure, gone.CallStatusFlag);
    }

    [Fact]
    public async Task DeleteTagsFromeComm_RemovesTagsFromStore()
    {
        var tag = (await RestService.SubmitAddTag("{\"name\":\"Doomed " + Run + "\"}")).tag;
        var request = new GetSingleTagRequest { ApiKey = Key, TagID = tag.id.ToString() };

        // This job also returns before the deletes finish, so the test polls until the tag read
        // fails.
        clsInventoryProcessing.DeleteTagsFromeComm(new List<string> { tag.id.ToString() });

        await WaitFor(async () => (await RestService.GetATag(request)).CallStatusFlag == CallStatusFlag.Failure);
        Assert.Equal(CallStatusFlag.Failure, (await RestService.GetATag(request)).CallStatusFlag);
    }

    [Fact]
    public async Task GetProductOnHandUpdates_SumsShopBranchesForChangedPublishedItems()
    {
        // CHG's LastActionDate equals since to the millisecond and must be included, so the
        // comparison is inclusive. OLD, one second earlier, must be left out.
        var since = new DateTime(2024, 6, 1, 10, 0, 0, 333);
        // Only the first two branches allow e-commerce, so branch 2's stock must be ignored.
        var branches = new[] { true, true, false }.Select(shop => Put(new BranchConnection { BranchCode = "B", AllowEComm = shop }, TestDb.E)).ToArray();
        var changed = Put(new Inventory { ItemCode = "CHG", WCId = 501, PublishWeb = true, LastActionDate = since, BranchID = branches[0].ID }, TestDb.E);
        Put(new Inventory { ItemCode = "OLD", WCId = 502, PublishWeb = true, LastActionDate = since.AddSeconds(-1) }, TestDb.E);
        // HID is excluded because it is unpublished, and NEW because it has no store id.
        Put(new Inventory { ItemCode = "HID", WCId = 503, PublishWeb = false, LastActionDate = since }, TestDb.E);
        Put(new Inventory { ItemCode = "NEW", WCId = 0, PublishWeb = true, LastActionDate = since }, TestDb.E);
        // CHG across the shop branches: OnHand plus ConsOnHand gives 3.0 + 2.0 + 4.7 = 9.7, and
        // the expected 9 shows the fraction is dropped rather than rounded. Branch 2's 50 must not
        // count.
        foreach (var (b, qty, cons) in new[] { (0, 3.0, 2.0), (1, 4.7, 0.0), (2, 50.0, 0.0) })
            Put(new BranchInventory { BranchID = branches[b].ID, ItemCode = "CHG", OnHandQty = qty, ConsOnHandQty = cons }, TestDb.E);

        var updates = await clsInventoryProcessing.GetProductOnHandUpdates(TestDb.E, since);

        Assert.Equal((changed.ID, "CHG", 501, 9), updates.Select(u => (u.id, u.Itemcode, u.WCid, u.OnHandQty)).Single());
    }

    [Fact]
    public async Task UpdateProductOnHandQty_SetsStockInStore()
    {
        var p = await StoreProduct("OH-" + Run);
        // Reads the product back from the service, so each assert checks the stored stock rather
        // than the job's return value.
        async Task<(int?, string)> Stock() { var s = (await RestService.GetProduct(new GetSingleProductRequest { ApiKey = Key, ProductID = p.id.ToString() })).product; return (s.stock_quantity, s.stock_status); }

        Assert.True(await clsInventoryProcessing.UpdateProductOnHandQty(new clsInventoryProcessing.ProductOnHandUpdate { WCid = p.id, OnHandQty = 9 }));
        Assert.Equal((9, "instock"), await Stock());
        // A quantity of 0 must also switch the status to "outofstock".
        Assert.True(await clsInventoryProcessing.UpdateProductOnHandQty(new clsInventoryProcessing.ProductOnHandUpdate { WCid = p.id, OnHandQty = 0 }));
        Assert.Equal((0, "outofstock"), await Stock());
        // An id the store does not have returns false.
        Assert.False(await clsInventoryProcessing.UpdateProductOnHandQty(new clsInventoryProcessing.ProductOnHandUpdate { WCid = 999999, OnHandQty = 1 }));
        Constants.ProductURL = "http://127.0.0.1:5080/store/gone/";
        Assert.False(await clsInventoryProcessing.UpdateProductOnHandQty(new clsInventoryProcessing.ProductOnHandUpdate { WCid = p.id, OnHandQty = 1 }));
    }
}
