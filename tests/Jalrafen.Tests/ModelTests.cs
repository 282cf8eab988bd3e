using System;
using System.IO;
using System.Reflection;
using Silverlight.Web;
using Xunit;

namespace Jalrafen.Tests
{
    /// <summary>The server's entity classes in their own welvabexEntities, on an in-memory SQLite database.</summary>
    public class ModelTests
    {
        /// <summary>
        /// Reads the provider table of the test assembly's config when the assembly loads: once a test has
        /// opened a ServiceHost (Service1HostFactoryTests), Mono reads only machine.config's.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void ReadProviders()
        {
            System.Data.Common.DbProviderFactories.GetFactoryClasses();
        }

        static ModelTests()
        {
            // As stubs/sqlite/SQLiteStart.cs does in the server: Mono's System.Data.Entity lacks these resources.
            AppDomain.CurrentDomain.ResourceResolve += (sender, e) =>
                e.Name.StartsWith("System.Data.Resources.") ? Assembly.LoadFrom(Path.Combine(Server.WebRoot, "bin", "EntityFramework.dll")) : null;
        }

        [Fact]
        public void ChangingAnAttachedEntity_IsTrackedUnderItsPropertyName()
        {
            using (welvabexEntities model = new welvabexEntities("metadata=res://Jalrafen.Web/welvabexData.csdl|res://Jalrafen.Web/welvabexData.ssdl|res://Jalrafen.Web/welvabexData.msl;"
                + "provider=System.Data.SQLite;provider connection string=\"Data Source=:memory:\"", "welvabexEntities"))
            {
                Permission permission = Permission.Createwn_yhqx(1);
                model.CreateObjectSet<Permission>("wn_yhqx").Attach(permission);
                permission.Name = "资源管理员";
                Message message = new Message { ID = 1 };
                model.CreateObjectSet<Message>("wn_yhly").Attach(message);
                message.Title = "t";
                PublicResource resource = new PublicResource { ID = 1 };
                model.CreateObjectSet<PublicResource>("wn_gyzyfb").Attach(resource);
                resource.IsReviewed = true;
                Assert.Equal(new[] { "Name" }, model.ObjectStateManager.GetObjectStateEntry(permission).GetModifiedProperties());
                Assert.Equal(new[] { "Title" }, model.ObjectStateManager.GetObjectStateEntry(message).GetModifiedProperties());
                Assert.Equal(new[] { "IsReviewed" }, model.ObjectStateManager.GetObjectStateEntry(resource).GetModifiedProperties());
            }
        }
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
