/*
 * Checks the lookup tables that clsInventoryProcessing reads and fills, along with the last
 * quantity update. Before every test the constructor seeds one published and one unpublished row
 * each of categories, tags and brands, and the other tables start empty. Most tests call an insert
 * or find-or-create method, then read the results back through the matching list or ID method.
 * That way each lookup's case rules and its Published or store-id rules show from both sides.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using eCommLib;
using eCommLib.Classes;
using Xunit;
using static eCommLib.Classes.clsInventoryProcessing;

/// <summary>
/// The local lookup database (RenrovanComm) of clsInventoryProcessing: categories, tags, brands,
/// the GTB list, calibres and attributes, shipping classes and the last on-hand update.
/// </summary>
public class LookupTests
{
    /// <summary>
    /// Saws gets store id 12 and Drills none; tag 5 and brand 7 are published, the 9s are not.
    /// </summary>
    public LookupTests()
    {
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            TestDb.Clear(f, "Categories", "Tags", "Brands", "GTB", "SysConfig", "Calibres", "Attributes", "AttributeTerms", "ShippingClasses");
            f.Categories.InsertAllOnSubmit(new[] { new Category { CatID = 12, CatName = "Saws", Published = true }, new Category { CatName = "Drills", Published = true } });
            f.Tags.InsertAllOnSubmit(new[] { new Tag { TagID = 5, TagName = "Acme", Published = true }, new Tag { TagID = 9, TagName = "Stihl" } });
            f.Brands.InsertAllOnSubmit(new[] { TestDb.Row(new Brand { BrandID = 7, BrandName = "Acme", Published = true }), TestDb.Row(new Brand { BrandID = 9, BrandName = "Stihl" }) });
            f.SubmitChanges();
        }
    }

    static string[] Names(System.Collections.Generic.IEnumerable<InvGTB> l) => l.Select(x => x.GTB).ToArray();

    [Fact]
    public void RefreshLookUps_CopiesShopGroupsTypesAndBrandsOnce()
    {
        using (var e = new eCommDataContext(TestDb.E))
        {
            // This test alone reads the item tables, so it clears and seeds them itself.
            TestDb.Clear(e, "BranchInventoryAlias", "BranchInventory", "Inventory", "BranchConnections");
            var shop = TestDb.Row(new BranchConnection { BranchCode = "SHOP", AllowEComm = true });
            var shut = TestDb.Row(new BranchConnection { BranchCode = "SHUT" });
            e.BranchConnections.InsertAllOnSubmit(new[] { shop, shut });
            e.SubmitChanges();
            // SHOP's three items spell the same group, type and brand in different cases. SHUT has
            // no AllowEComm, so its Garden/Hoses/Zed item never reaches the lookups.
            foreach (var (code, branch, g, t, b) in new[] { ("S1", shop.ID, "SAWS", "hand saws", "ACME"), ("S2", shop.ID, "power tools", "Drills", "bosch"), ("S3", shop.ID, "saws", "Hand Saws", "Stihl"), ("H1", shut.ID, "Garden", "Hoses", "Zed") })
                e.Inventories.InsertOnSubmit(TestDb.Row(new Inventory { ItemCode = code, BranchID = branch, InvGroup = g, InvType = t, InvBrand = b }));
            e.SubmitChanges();
        }
        // Running every option twice checks that a refresh adds nothing already present; InvCal
        // adds nothing because no item has a calibre.
        for (int i = 0; i < 2; i++)
            foreach (var o in new[] { GTBOption.InvGroup, GTBOption.InvTyp, GTBOption.InvBrand, GTBOption.InvCal })
                RefreshLookUps(TestDb.E, TestDb.F, o);
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            // "Saws" and "Drills" were there already and are not added again.
            Assert.Equal(new[] { "Drills::0", "Hand Saws:subcategories:0", "Power Tools:default:0", "Saws::12" },
                f.Categories.OrderBy(c => c.CatName).AsEnumerable().Select(c => c.CatName + ":" + c.Display + ":" + c.CatID).ToArray());
            // Brands go to both Tags and Brands, title-cased and merged with the seeded rows.
            Assert.Equal(new[] { "Acme", "Bosch", "Stihl" }, f.Tags.OrderBy(t => t.TagName).Select(t => t.TagName).ToArray());
            Assert.Equal(new[] { "Acme", "Bosch", "Stihl" }, f.Brands.OrderBy(t => t.BrandName).Select(t => t.BrandName).ToArray());
            // Seven GTB rows: two groups, two types and three brands, each stored once despite two
            // runs.
            Assert.Equal(7, f.GTBs.Count());
        }
        Assert.Equal(new[] { "Power Tools", "Saws" }, Names(GetGroupListGTB(TestDb.F)));
        Assert.Equal(new[] { "Drills", "Hand Saws" }, Names(GetTypeListGTB(TestDb.F)));
        Assert.Equal(new[] { "Acme", "Bosch", "Stihl" }, Names(GetBrandListGTB(TestDb.F)));

        // The GTB list keeps each kind apart, matches without case and lists each name once.
        Assert.True(IsInGTB(TestDb.F, "G", "POWER TOOLS"));
        // G and T are separate kinds, so a group name is not a type until it is inserted as one.
        Assert.False(IsInGTB(TestDb.F, "T", "Power Tools"));
        InsertGTB(TestDb.F, "T", "power tools");
        // Inserting an existing brand in capitals adds no second row, as the unchanged brand list
        // shows, and the new type is stored title-cased.
        InsertGTB(TestDb.F, "B", "BOSCH");
        Assert.True(IsInGTB(TestDb.F, "T", "Power Tools"));
        Assert.Equal(new[] { "Drills", "Hand Saws", "Power Tools" }, Names(GetTypeListGTB(TestDb.F)));
        Assert.Equal(new[] { "Acme", "Bosch", "Stihl" }, Names(GetBrandListGTB(TestDb.F)));
    }

    [Fact]
    public async Task Categories_FindCreateAndList()
    {
        // Category names match without case.
        Assert.True(IsGTInCategories(TestDb.F, "saws"));
        Assert.False(IsGTInCategories(TestDb.F, "Garden"));
        // The flag picks Display: true gives default and false gives subcategories, as the later
        // list shows.
        InsertCategorie(TestDb.F, "Garden", true);
        InsertCategorie(TestDb.F, "Hoses", false);
        Assert.Equal(12, GetCategory(TestDb.F, "SAWS").CatID);
        // An unknown name gets a new category with Display and Description set to the name, CatID
        // 0 and Published false. It is also stored, since the unpublished list later contains
        // Clamps.
        var made = GetCategory(TestDb.F, "Clamps");
        Assert.Equal((0, "Clamps", "Clamps", false), (made.CatID, made.Display, made.Description, made.Published));
        // Only a category with a store id gives a non-zero ID; unpublished and unknown names both
        // give 0.
        Assert.Equal(new[] { 12, 0, 0 }, new[] { "Saws", "Drills", "Nowhere" }.Select(c => GetProductCategoryID(TestDb.F, c)));

        // Published means a store id (CatID above 0), whatever the Published column says.
        Assert.Equal(new[] { "Saws" }, (await GetLocalCategories(TestDb.F, true)).Select(c => c.CatName));
        var local = await GetLocalCategories(TestDb.F, false);
        // Every category without a store id, ordered by name; Drills was seeded with no Display.
        Assert.Equal(new[] { "Clamps:Clamps", "Drills:", "Garden:default", "Hoses:subcategories" }, local.Select(c => c.CatName + ":" + c.Display));
    }

    [Fact]
    public async Task TagsAndBrands_FindCreateAndList()
    {
        // Both lookups match without case.
        Assert.True(IsBInTags(TestDb.F, "ACME"));
        Assert.False(IsBInTags(TestDb.F, "Bosch"));
        Assert.True(IsBInBrands(TestDb.F, "acme"));
        Assert.False(IsBInBrands(TestDb.F, "Bosch"));
        InsertTag(TestDb.F, "Bosch");
        InsertBrand(TestDb.F, "Bosch");
        // A brand name longer than Brands.BrandName holds fails, and the failure is swallowed.
        InsertBrand(TestDb.F, new string('X', 51));

        // Find-or-create: a known name returns its row. An unknown one returns a new row with slug
        // and description set to the name and ID 0, and that row is saved, as the lists below
        // show.
        Assert.Equal(5, GetTag(TestDb.F, "acme").TagID);
        Assert.Equal(7, GetBrand(TestDb.F, "ACME").BrandID);
        var tag = GetTag(TestDb.F, "Makita");
        var brand = GetBrand(TestDb.F, "Makita");
        Assert.Equal((0, "Makita", "Makita", false), (tag.TagID, tag.Slug, tag.Description, tag.Published));
        Assert.Equal((0, "Makita", "Makita", false), (brand.BrandID, brand.Slug, brand.Description, brand.Published));

        // The ID methods give 0 for names without a store id as well as for unknown names.
        Assert.Equal(new[] { 5, 0, 0 }, new[] { "Acme", "Bosch", "Nowhere" }.Select(b => GetProductTagID(TestDb.F, b)));
        Assert.Equal(new[] { 7, 0, 0 }, new[] { "Acme", "Bosch", "Nowhere" }.Select(b => GetProductBrandID(TestDb.F, b)));

        // Tags and brands are listed by the Published column, not by their store id.
        Assert.Equal(new[] { "Acme" }, (await GetLocalTags(TestDb.F, true)).Select(t => t.TagName));
        // The unpublished lists hold the inserted and created names. The seeded tag has no slug,
        // and no 51-character brand appears.
        Assert.Equal(new[] { "Bosch:Bosch", "Makita:Makita", "Stihl:" }, (await GetLocalTags(TestDb.F, false)).Select(t => t.TagName + ":" + t.Slug));
        Assert.Equal(new[] { "Acme" }, (await GetLocalBrands(TestDb.F, true)).Select(b => b.BrandName));
        Assert.Equal(new[] { "Bosch", "Makita", "Stihl" }, (await GetLocalBrands(TestDb.F, false)).Select(b => b.BrandName));
    }

    [Fact]
    public void CalibresAndAttributes_Lookup()
    {
        // Calibre is attribute 3 with terms 31 and 32; Colour is attribute 4.
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            f.Attributes.InsertAllOnSubmit(new[] { new eCommLib.Attribute { AttributeID = 3, name = "Calibre" }, new eCommLib.Attribute { AttributeID = 4, name = "Colour" } });
            f.AttributeTerms.InsertAllOnSubmit(new[] { (3, 31, "22 LR"), (3, 32, "9mm"), (4, 41, "Red") }.Select(x => new AttributeTerm { AttributeID = x.Item1, TermID = x.Item2, name = x.Item3 }));
            f.Calibres.InsertAllOnSubmit(new[] { "9mm", "22 LR", "12 Gauge" }.Select(c => new Calibre { Calibre1 = c, AttributeID = 3 }));
            f.SubmitChanges();
        }
        // Calibres come back sorted as text, so 12 Gauge comes before 9mm.
        Assert.Equal(new[] { "12 Gauge", "22 LR", "9mm" }, GetCalibreList(TestDb.F).Select(c => c.Calibre1));
        // Attribute names are trimmed and matched without case; an unknown name gives 0.
        Assert.Equal(3, GetAttributeID(TestDb.F, " calibre "));
        Assert.Equal(0, GetAttributeID(TestDb.F, "Size"));
        // A term is found by attribute and by trimmed name without case; the same name under
        // another attribute gives null.
        Assert.Equal(32, GetAttributeTermID(TestDb.F, 3, " 9MM ").TermID);
        Assert.Null(GetAttributeTermID(TestDb.F, 4, "9mm"));
    }

    [Fact]
    public void ShippingClass_ByRestrictedFlag()
    {
        // With no shipping classes, the class is 0 and the name is null.
        Assert.Equal(0, GetShippingClass(TestDb.F, false));
        Assert.Null(GetShippingClassName(TestDb.F, true));
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            f.ShippingClasses.InsertOnSubmit(new ShippingClass { SCId = 10, name = "Standard", slug = "standard" });
            f.ShippingClasses.InsertOnSubmit(new ShippingClass { SCId = 20, name = "Firearms Courier", slug = "firearms-courier", restricted = true });
            f.SubmitChanges();
        }
        // The restricted flag selects the class whose restricted column matches it.
        Assert.Equal((10, 20), (GetShippingClass(TestDb.F, false), GetShippingClass(TestDb.F, true)));
        Assert.Equal(("standard", "firearms-courier"), (GetShippingClassName(TestDb.F, false), GetShippingClassName(TestDb.F, true)));
    }

    [Fact]
    public void LastOnHandUpdate_ReadAndWrite()
    {
        // With no SysConfig row, the last update reads as DateTime.MinValue.
        Assert.Equal(DateTime.MinValue, GetLastOnHandUpdate(TestDb.F));
        using (var f = new FeroxeCommDataContext(TestDb.F))
        {
            f.SysConfigs.InsertOnSubmit(new SysConfig { LastWCQtyUpdate = new DateTime(2024, 1, 1) });
            f.SubmitChanges();
        }
        var when = new DateTime(2024, 5, 6, 7, 8, 9, 500);
        // The full value, including its half second, reads back unchanged.
        UpdateLastOnHandUpdate(TestDb.F, when);
        Assert.Equal(when, GetLastOnHandUpdate(TestDb.F));
    }
}
