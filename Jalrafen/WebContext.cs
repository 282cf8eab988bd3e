using System.Security.Principal;
using System.ServiceModel.DomainServices.Client.ApplicationServices;

#if SILVERLIGHT
using System.Windows;
#endif

namespace Jalrafen {
    #region Class - WebContext

    public sealed class WebContext : WebContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WebContext"/> class.
        /// </summary>
        public WebContext()
        {
        }

        /// <summary>
        /// Gets the context that is registered as a lifetime object with the current application.
        /// </summary>
        public new static WebContext Current
        {
            get
            {
                return ((WebContext)(WebContextBase.Current));
            }
        }
    }
    #endregion
}
