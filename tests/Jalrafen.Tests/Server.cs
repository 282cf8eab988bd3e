/*
 * Gives the tests the running server's settings from environment variables and a WCF proxy on the
 * binding the Silverlight client uses. Call turns the proxy's event-based async operations into
 * blocking calls, and Upload, Exists and Delete are thin wrappers over it that return the
 * completed event args or their Result.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Jalrafen.ServiceReference_wcfhs;

namespace Jalrafen.Tests
{
    /// <summary>
    /// The server started by tests/run: its address, its web root, the SMTP stand-in's mailbox, the SQL Server stand-in.
    /// </summary>
    public static class Server
    {
        /// <summary>
        /// Only Url has a fallback; the other settings are null when their variable is unset.
        /// </summary>
        public static readonly string Url = Environment.GetEnvironmentVariable("JALRAFEN_URL") ?? "http://127.0.0.1:8080/";
        public static readonly string WebRoot = Environment.GetEnvironmentVariable("JALRAFEN_WEBROOT");
        public static readonly string Maildir = Environment.GetEnvironmentVariable("JALRAFEN_MAILDIR");
        /// <summary>The connection string of the SQL Server stand-in, and its folder of databases.</summary>
        public static readonly string SqlServer = Environment.GetEnvironmentVariable("JALRAFEN_SQLSERVER");
        public static readonly string SqlData = Environment.GetEnvironmentVariable("JALRAFEN_SQLDATA");

        public static string UploadFolder
        {
            // With JALRAFEN_WEBROOT unset, WebRoot is null and Path.Combine throws
            // ArgumentNullException.
            get { return Path.Combine(WebRoot, "TempFileUpload", "Upload"); }
        }

        /// <summary>The client proxy on the binding the Silverlight client builds (Default.xaml.cs).</summary>
        public static Service1Client Client(string address = "ClientBin/Service1.svc")
        {
            HttpTransportBindingElement transport = new HttpTransportBindingElement();
            transport.MaxReceivedMessageSize = 2147483647;
            // MaxBufferSize may not exceed MaxReceivedMessageSize, so both are set to
            // Int32.MaxValue.
            transport.MaxBufferSize = Int32.MaxValue;
            CustomBinding binding = new CustomBinding(new BinaryMessageEncodingBindingElement(), transport);
            return new Service1Client(binding, new EndpointAddress(new Uri(new Uri(Url), address)));
        }

        /// <summary>Starts an async call of the proxy and waits for its Completed event.</summary>
        public static T Call<T>(Action<EventHandler<T>> subscribe, Action start) where T : AsyncCompletedEventArgs
        {
            T result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // The handler is attached before start() runs, so a completion raised at once is not
            // missed.
            subscribe((sender, e) => { result = e; done.Set(); });
            start();
            // After 60 seconds without the event, the call fails with a TimeoutException instead
            // of returning null.
            if (!done.WaitOne(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("No answer from the service.");
            }
            return result;
        }

        public static AsyncCompletedEventArgs Upload(Service1Client client, string fileName, byte[] data, bool isAppend)
        {
            // Upload has no result value, so the caller reads Error on the returned args.
            return Call<AsyncCompletedEventArgs>(h => client.ActionUploadCompleted += h, () => client.ActionUploadAsync(fileName, data, isAppend));
        }

        public static bool Exists(Service1Client client, string fileName)
        {
            return Call<IsFileexcistCompletedEventArgs>(h => client.IsFileexcistCompleted += h, () => client.IsFileexcistAsync(fileName)).Result;
        }

        public static string Delete(Service1Client client, string fileName)
        {
            return Call<FileDeleteCompletedEventArgs>(h => client.FileDeleteCompleted += h, () => client.FileDeleteAsync(fileName)).Result;
        }
    }
}
