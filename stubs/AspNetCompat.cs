// Stand-in for IIS's ASP.NET compatibility mode under Mono.
using System;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Web.SessionState;

namespace SessionEXForWCF
{
    /// <summary>
    /// Serves *.svc with session state, one request at a time, and sets HttpContext.Current for each operation.
    /// </summary>
    public class AspNetCompat : ServiceHostFactory, IHttpHandler, IRequiresSessionState, ICallContextInitializer
    {
        private static readonly IHttpHandlerFactory factory = (IHttpHandlerFactory)Activator.CreateInstance(
            typeof(ServiceHost).Assembly.GetType("System.ServiceModel.Channels.SvcHttpHandlerFactory"), true);
        private static HttpContext current;

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            // Every request, from any session, runs under this one lock, unlike IIS compatibility
            // mode, where ASP.NET serializes only requests that share a session; the lock also
            // keeps the shared static context set for the running operation.
            lock (factory)
            {
                current = context;
                factory.GetHandler(context, null, context.Request.FilePath, context.Request.PhysicalPath).ProcessRequest(context);
            }
        }

        public override ServiceHostBase CreateServiceHost(string service, Uri[] baseAddresses)
        {
            ServiceHost host = new ServiceHost(Type.GetType(service), baseAddresses);
            host.Opened += delegate
            {
                foreach (ChannelDispatcher channel in host.ChannelDispatchers)
                    foreach (EndpointDispatcher endpoint in channel.Endpoints)
                        foreach (DispatchOperation operation in endpoint.DispatchRuntime.Operations)
                            operation.CallContextInitializers.Add(this);
            };
            return host;
        }

        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            HttpContext.Current = current;
            return null;
        }

        public void AfterInvoke(object correlationState)
        {
            HttpContext.Current = null;
        }
    }
}
