using System;
using System.IO;
using ValteTra.Core.BusinessLayer;

namespace ValteTra.Tests.Core
{
    /// <summary>A fresh SQLite database in a temp folder, set as the one every Table* call opens.</summary>
    internal static class CoreTestDatabase
    {
        public static string Create()
        {
            var dir = Path.Combine(Path.GetTempPath(), "vt-core-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            DbFluentModelFactory.ConnectionStringName = "data source=" + Path.Combine(dir, "dlm.db3");
            using (var context = DbFluentModelFactory.Create())
            {
                context.Database.EnsureCreated();
            }
            return dir;
        }
    }
}
