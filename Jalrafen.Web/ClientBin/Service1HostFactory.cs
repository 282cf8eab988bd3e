using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.Transactions;

namespace Jalrafen.Web.ClientBin
{
    /// <summary>
    /// Hosts Service1 on the binding the Silverlight client builds in code: binary message encoding
    /// over HTTP, size limits Int32.MaxValue. Named by every Service1.svc.
    /// </summary>
    public class Service1HostFactory : ServiceHostFactory
    {
        public override ServiceHostBase CreateServiceHost(string constructorString, Uri[] baseAddresses)
        {
            ServiceHost host = new ServiceHost(typeof(Service1), baseAddresses);
            BinaryMessageEncodingBindingElement encoding = new BinaryMessageEncodingBindingElement();
            encoding.ReaderQuotas.MaxArrayLength = Int32.MaxValue;
            encoding.ReaderQuotas.MaxStringContentLength = Int32.MaxValue;
            HttpTransportBindingElement transport = new HttpTransportBindingElement();
            transport.MaxReceivedMessageSize = Int32.MaxValue;
            transport.MaxBufferSize = Int32.MaxValue;
            host.AddServiceEndpoint(typeof(Service1), new CustomBinding(encoding, transport), "");
            // Mono's host opens a TransactionChannelListener, which sets an ambient TransactionScope
            // on the request thread that opens the host and never disposes it. A later request on
            // that thread would enlist its welvabexEntities connection in that transaction, which
            // never ends, and SQLite's write lock would stay held. Drop it from the thread.
            host.Opened += (sender, e) => Transaction.Current = null;
            return host;
        }
    }
}
