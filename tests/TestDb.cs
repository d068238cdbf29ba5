using System;
using System.Configuration;
using System.Data.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Connection strings from the library's App.config, and small helpers for test rows.
/// </summary>
static class TestDb
{
    public static string E => ConfigurationManager.ConnectionStrings["eCommLib.Properties.Settings.TelvoZoConnectionString"].ConnectionString;
    public static string F => ConfigurationManager.ConnectionStrings["eCommLib.Properties.Settings.RenrovanCommConnectionString"].ConnectionString;
    public static string B => E.Replace("TelvoZo", "Branch");

    public static void Clear(DataContext db, params string[] tables)
    {
        foreach (var t in tables) db.ExecuteCommand("DELETE FROM " + t);
    }

    /// <summary>
    /// Gives every unset string "" and every unset date a value SQL Server's DATETIME holds, so a
    /// row with NOT NULL columns can be inserted with only the members a test cares about.
    /// </summary>
    public static T Row<T>(T entity)
    {
        foreach (var p in typeof(T).GetProperties())
        {
            if (!p.CanWrite || p.GetIndexParameters().Length > 0) continue;
            if (p.PropertyType == typeof(string) && p.GetValue(entity) == null) p.SetValue(entity, "");
            if (p.PropertyType == typeof(DateTime) && (DateTime)p.GetValue(entity) == default(DateTime)) p.SetValue(entity, new DateTime(2024, 1, 1));
        }
        return entity;
    }
}
