/*
 * Bundles the inputs for a quote view: a menu id, a business type that defaults to Create,
 * optional cached order and quote lists, and an optional close-view command. The constructor sets
 * every value, and private setters keep them read-only from outside.
 */
using ZALRIREN.Framework.Core.Cache;
using System.Collections.Generic;
using System.Windows.Input;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 报价传递参数
    /// </summary>
    public class CompQuoteParameter
    {
        /// <summary>
        /// Only menuId is required, so omitted lists and the command stay null and readers must
        /// check before use.
        /// </summary>
        public CompQuoteParameter(int menuId,QuoteBusinessType businessType=QuoteBusinessType.Create,List<CacheItem<Models.QueryOrder>> queryOrders=null,List<CacheItem<Models.QueryQuote>> queryQuotes = null,ICommand closeViewCommand=null)
        {
            this.MenuId = menuId;
            this.BusinessType = businessType;
            // The list references are stored as passed, so later changes by the caller show
            // through these properties.
            this.QueryOrders = queryOrders;
            this.QueryQuotes= queryQuotes;
            this.CloseViewCommand = closeViewCommand;
        }
        /// <summary>
        /// 关闭视图命令
        /// </summary>
        public ICommand CloseViewCommand { get; private set; }
        /// <summary>
        /// 菜单编号
        /// </summary>
        public int MenuId { get; private set; }
        /// <summary>
        /// 业务类型
        /// </summary>
        public QuoteBusinessType BusinessType { get; private set; }
        /// <summary>
        /// 订单信息
        /// </summary>
        public List<CacheItem<Models.QueryOrder>> QueryOrders { get; private set; }
        /// <summary>
        /// 报价信息
        /// </summary>
        public List<CacheItem<Models.QueryQuote>> QueryQuotes { get; private set; }
    }
}
