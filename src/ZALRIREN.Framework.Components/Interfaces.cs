/*
 * Contracts between component pieces: order calculators, events that order-entry components raise
 * when a portfolio or bond is chosen, contexts, ID providers, layout detail data and quote
 * strategies.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    internal interface IBusinessCalculator
    {
        void Calculate(ZALRIREN.Framework.Models.Order order, string changedProperty = null);
    }

    /// <summary>
    /// Deriving from the non-generic form lets calculators for different order types be held behind
    /// one interface, while implementers also give a typed overload; changedProperty defaults to
    /// null.
    /// </summary>
    internal interface IBusinessCalculator<T> : IBusinessCalculator where T : ZALRIREN.Framework.Models.Order
    {
        void Calculate(T order, string changedProperty = null);
    }

    /// <summary>
    /// Portfolio choices are reported as int?, so a cleared choice can be sent as null.
    /// </summary>
    public interface ICompCreateBuyoutRepoOrderOutFunction
    {
        event Action<int?> OnChoosePortfolio;
        event Action<string, int> OnChooseBond;
    }

    public interface ICompCreateCreaditLendingOrderOutFunction
    {
        event Action<int?> OnChoosePortfolio;
        event Action<string, int> OnChooseBond;
    }

    public interface ICompCreateOrderOutFunction
    {
        event Action<int?> OnChoosePortfolio;
        event Action<string, int> OnChooseBond;
    }

    /// <summary>
    /// Unlike the other three order-entry interfaces, this one raises only the portfolio event.
    /// </summary>
    public interface ICompCreatePledgeRepoOrderOutFunction
    {
        event Action<int?> OnChoosePortfolio;
    }

    public interface ICompMyOrder
    {
        ICommand ModifyCommand { get; set; }
        ICommand DoubleClickCommand { get; set; }
        void InitDataContext(ZALRIREN.Framework.DataCenter.IDataCenterContext dataCenterContext, ZALRIREN.Framework.Core.ICoreContext coreContext, Alnonex.Framework.Api.ILoggerContext loggerContext, Alnonex.Framework.Api.IContext context);
    }

    public interface ICompQuoteList
    {
        ZALRIREN.Framework.BaseControls.ZalrirenDataGrid Grid { get; }
    }

    public interface IComponentsContext
    {
        ZALRIREN.Framework.DataCenter.IDataCenterContext DataCenterContext { get; }
        Alnonex.Framework.Api.IContext AppContext { get; }
        Alnonex.Framework.Api.ILoggerContext LoggerContext { get; }
        ZALRIREN.Framework.Core.ICoreContext CoreContext { get; }
        ZALRIREN.Framework.WebBrowser.IWebInteropRegister Register { get; }
    }

    public interface ICtpyNoProvider
    {
        string GetCtpyNo();
    }

    /// <summary>
    /// Collection is a ConcurrentDictionary keyed by string, so it can be read and written from
    /// several threads; GeneratorDefault takes ITextInfo items and a default name.
    /// </summary>
    public interface IDetailData
    {
        ConcurrentDictionary<string, TemplateInfo> Collection { get; }
        string TemplateName { get; set; }
        Dictionary<string, List<string>> Indicators { get; }
        ICollection<UnBoundTemplate> UnBoundExpressionCollection { get; }
        void GeneratorDefault(IEnumerable<ITextInfo> source, string defaultName);
    }

    public interface IPortfolioIdProvider
    {
        string GetPortfolioId();
    }

    public interface IPortfolioService
    {
        IDetailData LayoutData { get; set; }
        /// <summary>
        /// Returns a Task&lt;bool&gt; that callers await before using LayoutData.
        /// </summary>
        Task<bool> EnsureInit();
    }

    public interface IQuoteData
    {
        string SecurityId { get; }
        string MarketCode { get; }
        string Key { get; }
        object Data { get; set; }
    }

    /// <summary>
    /// Sort returns a reordered list for the given grid column, and each quote update goes through
    /// the settable QuotationCallBack. Subscribe and UnSubscribe take the quote items to start or
    /// stop following.
    /// </summary>
    public interface IQuoteStrategy
    {
        IList<IQuoteData> DataSource { get; }
        IList<IQuoteData> Sort(DataGridColumn column);
        IList<IQuoteData> RequestQuotationList();
        Action<IQuoteData> QuotationCallBack { get; set; }
        void Subscribe(IEnumerable<IQuoteData> list);
        void UnSubscribe(IEnumerable<IQuoteData> list);
    }

    public interface ITextInfo
    {
        ITextInfo Clone();
    }
}
