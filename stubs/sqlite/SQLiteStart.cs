// Start step for this machine, where welvabexEntities runs on SQLite under Mono instead of SQL
// Server (run before the first request by PreApplicationStartMethod):
// - Mono's System.Data.Entity lacks its embedded schema resources (System.Data.Resources.*):
//   they are answered from the EntityFramework 6.4.4 assembly in bin, which holds the same ones
//   under the same names;
// - a new (empty) database file named by the welvabexEntities connection string gets the schema
//   of App_Data/welvabex.sql.
using System;
using System.Configuration;
using System.Data.EntityClient;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Web;

[assembly: PreApplicationStartMethod(typeof(Jalrafen.Web.SQLiteStart), "Start")]

namespace Jalrafen.Web
{
    public static class SQLiteStart
    {
        public static void Start()
        {
            string bin = Path.Combine(HttpRuntime.AppDomainAppPath, "bin");
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
                e.Name.StartsWith("System.Data.Resources.") ? Assembly.LoadFrom(Path.Combine(bin, "EntityFramework.dll")) : null;

            string entities = ConfigurationManager.ConnectionStrings["welvabexEntities"].ConnectionString;
            using (SQLiteConnection connection = new SQLiteConnection(new EntityConnectionStringBuilder(entities).ProviderConnectionString))
            {
                connection.Open();
                SQLiteCommand command = new SQLiteCommand("SELECT count(*) FROM sqlite_master", connection);
                if ((long)command.ExecuteScalar() == 0)
                {
                    command.CommandText = File.ReadAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "welvabex.sql"));
                    command.ExecuteNonQuery();
                }
            }
        }
    }
}
