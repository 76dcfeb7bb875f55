using CALVENIA.HomeBase.cs;
using System.Globalization;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginHost<br/>
    /// Provides host access API.
    /// </summary>
    public interface IPluginHost
    {
        /// <summary>
        /// Property CurrentOrderId<br/>
        /// Provides current order ID, to avoid duplicate orders.
        /// </summary>
        int CurrentOrderId { get; }

        /// <summary>
        /// Property CurrentOrderDetailId<br/>
        /// Provides current order ID, to avoid duplicate orders.
        /// </summary>
        int CurrentOrderDetailId { get; }

        /// <summary>
        /// Property CurrentCulture<br/>
        /// Provides current culture in Frame.
        /// </summary>
        CultureInfo CurrentCulture { get; }

        /// <summary>
        /// Property DataLayer<br/>
        /// Provides data layer through host
        /// </summary>
        IDataLayer DataLayer { get; }

        /// <summary>
        /// Property ServiceMananager<br/>
        /// Provides service manager through host
        /// </summary>
        IServiceManager ServiceManager { get; }

        /// <summary>
        /// Property MainWindow<br/>
        /// Provides the form that holds the tabpages.
        /// </summary>
        Form MainWindow { get; }
        /// <summary>
        /// This is read-only here, while IOrderSubject exposes a property of the same name with a
        /// setter. A plugin going through the host can read the employee but cannot change it.
        /// </summary>
        Employee CurrentLoggedInEmployee { get; }

        /// <summary>
        /// Sets the state of a plugin (null: the active one), e.g. Closed when it exits.
        /// </summary>
        void SetPluginState(IPluginClient plugin, PluginStateType state);
    }
}
