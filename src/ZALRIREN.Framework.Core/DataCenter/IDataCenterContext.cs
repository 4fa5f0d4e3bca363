/*
 * Builds every data service on the single HttpServiceClient it is given, together with the user's
 * local tables and a configuration provider. The services are made once, in the constructor, and
 * then only read through getter-only properties. FormulaService is handed the same GlobalData
 * instance, so its trading-day calculations use the calendars that GlobalData loads and keeps.
 */
using Alnonex.Framework.Communication;
using ZALRIREN.Framework.Configuration.Management;

namespace ZALRIREN.Framework.DataCenter
{
    /// <summary>
    /// The data services the host hands to the plug-in and its components.
    /// </summary>
    public interface IDataCenterContext
    {
        OrderService OrderService { get; }

        QuoteService QuoteService { get; }

        AccountService AccountService { get; }

        MarketDataService MarketDataService { get; }

        CommonService CommonService { get; }

        FormulaService FormulaService { get; }

        GlobalData GlobalData { get; }

        IConfigurationProvider ConfigurationProvider { get; }

        AppUserLocalDataService AppUserLocalDataService { get; }
    }

    /// <summary>
    /// The data services, sending their requests through one client, with the user's local
    /// tables and the program's configuration files.
    /// </summary>
    public class DataCenterContext : IDataCenterContext
    {
        public DataCenterContext(HttpServiceClient client, string user)
        {
            OrderService = new OrderService(client);
            QuoteService = new QuoteService(client);
            AccountService = new AccountService(client);
            MarketDataService = new MarketDataService(client);
            CommonService = new CommonService(client);
            // GlobalData must be assigned before the next line; otherwise FormulaService would get
            // a null GlobalData.
            GlobalData = new GlobalData(client);
            FormulaService = new FormulaService(client, GlobalData);
            // AppUserLocalDataService throws ArgumentNullException for a null or empty user. In
            // that case the whole context fails to build.
            AppUserLocalDataService = new AppUserLocalDataService(user);
        }

        public OrderService OrderService { get; }

        public QuoteService QuoteService { get; }

        public AccountService AccountService { get; }

        public MarketDataService MarketDataService { get; }

        public CommonService CommonService { get; }

        public FormulaService FormulaService { get; }

        public GlobalData GlobalData { get; }

        /// <summary>
        /// This initializer runs before the constructor body and does not use the client.
        /// </summary>
        public IConfigurationProvider ConfigurationProvider { get; } = new ZalrirenConfigurationProvider();

        public AppUserLocalDataService AppUserLocalDataService { get; }
    }
}
