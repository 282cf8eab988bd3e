// Stand-in for the WCF RIA Services server assemblies (System.ServiceModel.DomainServices.Server,
// .Hosting and .EntityFramework), which no registry here serves. It holds only what
// Silverlight.Web.DomainService1 uses (EnableClientAccess, LinqToEntitiesDomainService<T> with
// ObjectContext and ChangeSet, ChangeSet.GetOriginal, ObjectSet.AttachAsModified), doing their work
// on the in-box Entity Framework, and the host part that starts a domain service: the module
// serves GET ClientBin/<Type-Name-With-Dashes>.svc/binary/<query operation> as RIA's host would
// (creates the service, calls the operation, returns the entities, here as DataContract XML, or
// the operation's error with status 500), and Submit runs a change set through the
// Insert/Update/Delete operations and saves it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Web;
using System.ServiceModel.DomainServices.Server;

namespace System.ServiceModel.DomainServices.Hosting
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute
    {
    }

    public class DomainServiceHttpModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.BeginRequest += (sender, e) => Serve(((HttpApplication)sender).Context);
        }

        public void Dispose()
        {
        }

        static void Serve(HttpContext context)
        {
            string path = context.Request.Path;
            int svc = path.IndexOf(".svc/binary/", StringComparison.OrdinalIgnoreCase);
            if (svc < 0)
            {
                return;
            }
            string typeName = path.Substring(0, svc).Substring(path.LastIndexOf('/', svc) + 1).Replace('-', '.');
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName)).FirstOrDefault(t => t != null);
            if (type == null || !typeof(DomainService).IsAssignableFrom(type) || !type.IsDefined(typeof(EnableClientAccessAttribute), false))
            {
                return;
            }
            MethodInfo operation = type.GetMethod(path.Substring(svc + ".svc/binary/".Length), Type.EmptyTypes);
            if (operation == null)
            {
                return;
            }
            using (DomainService service = (DomainService)Activator.CreateInstance(type))
            {
                try
                {
                    object[] entities = ((IEnumerable)operation.Invoke(service, null)).Cast<object>().ToArray();
                    context.Response.ContentType = "text/xml";
                    new DataContractSerializer(typeof(object[]), new[] { operation.ReturnType.GetGenericArguments()[0] })
                        .WriteObject(context.Response.OutputStream, entities);
                }
                catch (TargetInvocationException ex)
                {
                    context.Response.StatusCode = 500;
                    context.Response.Write(ex.InnerException.Message);
                }
            }
            context.ApplicationInstance.CompleteRequest();
        }
    }
}

namespace System.ServiceModel.DomainServices.Server
{
    public enum ChangeOperation { Insert, Update, Delete }

    public sealed class ChangeSetEntry
    {
        public ChangeSetEntry(ChangeOperation operation, object entity, object originalEntity)
        {
            Operation = operation;
            Entity = entity;
            OriginalEntity = originalEntity;
        }

        public ChangeOperation Operation { get; private set; }
        public object Entity { get; private set; }
        public object OriginalEntity { get; private set; }
    }

    public sealed class ChangeSet
    {
        readonly List<ChangeSetEntry> entries;

        public ChangeSet(IEnumerable<ChangeSetEntry> entries)
        {
            this.entries = entries.ToList();
        }

        public IEnumerable<ChangeSetEntry> ChangeSetEntries { get { return entries; } }

        /// <summary>The original of an entity of this change set, or null when it has none.</summary>
        public TEntity GetOriginal<TEntity>(TEntity clientEntity) where TEntity : class
        {
            ChangeSetEntry entry = entries.FirstOrDefault(e => ReferenceEquals(e.Entity, clientEntity));
            return entry == null ? null : (TEntity)entry.OriginalEntity;
        }
    }

    public abstract class DomainService : IDisposable
    {
        protected ChangeSet ChangeSet { get; private set; }

        /// <summary>Calls each entry's operation (Insert/Update/Delete + entity type parameter), then persists.</summary>
        public virtual bool Submit(ChangeSet changeSet)
        {
            ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.ChangeSetEntries)
            {
                GetType().GetMethods().First(m => m.Name.StartsWith(entry.Operation.ToString())
                    && m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType == entry.Entity.GetType())
                    .Invoke(this, new[] { entry.Entity });
            }
            return PersistChangeSet();
        }

        protected virtual bool PersistChangeSet()
        {
            return true;
        }

        public virtual void Dispose()
        {
        }
    }
}

namespace System.ServiceModel.DomainServices.EntityFramework
{
    public abstract class LinqToEntitiesDomainService<TContext> : DomainService where TContext : ObjectContext
    {
        TContext objectContext;

        /// <summary>The context, created from its type on first use.</summary>
        protected TContext ObjectContext
        {
            get { return objectContext ?? (objectContext = Activator.CreateInstance<TContext>()); }
        }

        protected override bool PersistChangeSet()
        {
            ObjectContext.SaveChanges();
            return true;
        }

        public override void Dispose()
        {
            if (objectContext != null)
            {
                objectContext.Dispose();
            }
        }
    }

    public static class ObjectContextExtensions
    {
        /// <summary>Attaches current and marks modified the properties whose value differs from original.</summary>
        public static void AttachAsModified<TEntity>(this ObjectSet<TEntity> objectSet, TEntity current, TEntity original) where TEntity : class
        {
            if (original == null)
            {
                throw new ArgumentNullException("original");
            }
            objectSet.Attach(current);
            objectSet.ApplyOriginalValues(original);
        }
    }
}
