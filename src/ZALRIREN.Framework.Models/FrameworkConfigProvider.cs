/*
 * Declares integer identifiers for remote service operations, the ServiceTypes values those
 * identifiers refer to, and a separate contract for cached models. Every ServiceFunctions member
 * but Logout carries an EnumServiceFunction attribute holding a Chinese label, an operation
 * string, a service string, two more strings and a ServiceTypes value, so each call's data sits on
 * its enum member for reflection to read. Most attributes pass "v" as the fifth argument, while
 * UploadFile and DownloadFile pass "v/fc-file-manage". GetDictPage and QueryDictByDicTypeList
 * share one Chinese label but differ in operation string, so the label alone does not pick out a
 * call.
 */
using System;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Every member has an explicit value, so members can be moved between regions without changing
    /// any number. The values fall in the ranges 1001–1029, 10001–10002, 20001–20601 and
    /// 30001–30006, and no two members share a value, so converting a number back to a member is
    /// unambiguous. Declaration order is not numeric order: the 30001 block is declared before
    /// 20001, and Enum.GetValues, which sorts by value, lists members in a different order than the
    /// source. Changing a number changes the meaning of any value already stored or sent as an
    /// integer.
    /// </summary>
    public enum ServiceFunctions
    {
        /// <summary>
        /// 1.登录
        /// </summary>
        [EnumServiceFunction("登录", "submitLogin", "fc-sysmng-user", "g", "v", ServiceTypes.Http)]
        Login = 1001,

        /// <summary>
        /// Logout is the only member here without an EnumServiceFunction attribute, so a reflection
        /// lookup of that attribute on it returns nothing and yields no operation or service
        /// string. Code that reads the attribute for every member must handle that case. Its value
        /// 1002 sits between Login at 1001 and UserAuthMenus at 1003.
        /// </summary>
        Logout = 1002,

        /// <summary>
        /// 2.获取有权限的菜单树
        /// </summary>
        [EnumServiceFunction("获取有权限的菜单树", "queryUserAuthMenus", "fc-sysmng-user", "g", "v", ServiceTypes.Http)]
        UserAuthMenus = 1003,

        /// <summary>
        /// 3.心跳
        /// </summary>
        [EnumServiceFunction("心跳", "heart", "fc-sysmng-user", "g", "v", ServiceTypes.Http)]
        Heart = 1004,

        /// <summary>
        /// 4.查询交易日期列表
        /// </summary>
        [EnumServiceFunction("查询交易日期列表", "queryTradeDays", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        QueryTradeDaysReq = 1011,

        /// <summary>
        /// 5.通用组合信息查询服务
        /// </summary>
        [EnumServiceFunction("通用组合信息查询服务", "queryPortfolioCommon", "fc-sysmng-account", "g", "v", ServiceTypes.Http)]
        QueryPortfolioCommon = 1021,

        /// <summary>
        /// 6. 组合远程搜索服务
        /// </summary>
        [EnumServiceFunction("组合远程搜索服务", "queryPortfolioRemoteSearch", "fc-sysmng-account", "g", "v", ServiceTypes.Http)]
        queryPortfolioRemoteSearch = 1022,

        /// <summary>
        /// 7.分页查询本方交易员
        /// </summary>
        [EnumServiceFunction("分页查询本方交易员", "querySelfTraderPage", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        QuerySelfTraderPage = 1023,

        /// <summary>
        /// 8.上传附件
        /// </summary>
        [EnumServiceFunction("上传附件", "uploadFile", "fc-sysmng-base", "g", "v/fc-file-manage", ServiceTypes.Http)]
        UploadFile = 1024,

        /// <summary>
        /// 9.分页查询对手方交易员
        /// </summary>
        [EnumServiceFunction("分页查询对手方交易员", "queryTraderPage", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        QueryTraderPage = 1025,

        /// <summary>
        /// 9.根据组合获取交易对手
        /// </summary>
        [EnumServiceFunction("根据组合获取交易对手", "queryPortfolioCpty", "fc-sysmng-account", "g", "v", ServiceTypes.Http)]
        QueryPortfolioCpty = 1026,

        /// <summary>
        /// 10.分页查询本币交易员
        /// </summary>
        [EnumServiceFunction("分页查询本币交易员", "queryBankTraderset", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        QueryBankTraderset = 1027,

        /// <summary>
        /// 10. 下载附件
        /// </summary>
        [EnumServiceFunction("下载附件", "downloadFile", "fc-sysmng-base", "g", "v/fc-file-manage", ServiceTypes.Http)]
        DownloadFile = 1028,

        /// <summary>
        /// 11.查询本币交易员
        /// </summary>
        [EnumServiceFunction("查询本币交易员", "queryCurrentBankTraderset", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        QueryCurrentBankTraderset =1029,

        /// <summary>
        /// 11.根据数据字典编号获取数据字典主项
        /// </summary>
        [EnumServiceFunction("根据数据字典编号获取数据字典主项", "getDictPage", "FC-SysMng-SysData-Service", "g", "v", ServiceTypes.Http)]
        GetDictPage = 10001,

        /// <summary>
        /// 12.根据数据字典编号获取数据字典主项
        /// </summary>
        [EnumServiceFunction("根据数据字典编号获取数据字典主项", "queryDictByDicTypeList", "FC-SysMng-SysData-Service", "g", "v", ServiceTypes.Http)]
        QueryDictByDicTypeList = 10002,

        #region 交易流程公共服务
        /// <summary>
        /// 1.模糊搜索债券信息
        /// </summary>
        [EnumServiceFunction("模糊搜索债券信息", "queryBondListByBlurCodeOrName", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        QueryBondListByBlurCodeOrName = 30001,

        /// <summary>
        /// 2.查询交易对手列表
        /// </summary>
        [EnumServiceFunction("分页查询交易对手", "queryCounterpartyPage", "proxy", "g", "v", ServiceTypes.Http)]
        QueryCounterpartyPage = 30002,

        /// <summary>
        /// 3.查询债券基本要素、特殊要素
        /// </summary>
        [EnumServiceFunction("查询债券基本要素、特殊要素", "queryBondBaseFtorInfo", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        QueryBondBaseFtorInfo = 30003,

        /// <summary>
        /// 4.根据证券Key查询指定债券概要信息
        /// </summary>
        [EnumServiceFunction("根据证券Key查询指定债券概要信息", "queryBondSummaryInfoByKey", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        QueryBondSummaryInfoByKey = 30004,


        /// <summary>
        /// 9.根据交易对手编号查询交易对手
        /// </summary>
        [EnumServiceFunction("根据交易对手编号查询交易对手", "getCounterpartyByCtpyNo", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        GetCounterpartyByCtpyNo = 30005,

        /// <summary>
        /// 19.查询现券所需债券数据（请求VO为与订单相关的几个债券VO）
        /// </summary>
        [EnumServiceFunction("查询现券所需债券数据", "queryBondOrderInfo", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        QueryBondOrderInfo = 30006,

        #endregion

        #region 订单公共服务

        /// <summary>
        /// 1.创建现券买卖订单
        /// </summary>
        [EnumServiceFunction("创建现券买卖订单", "createOrder", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        CreateOrder = 20001,

        /// <summary>
        /// 2.创建现券买卖订单草稿
        /// </summary>
        [EnumServiceFunction("创建现券买卖订单草稿", "createOrderDraft", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        CreateOrderDraft = 20002,

        /// <summary>
        /// 3.修改现券买卖订单
        /// </summary>
        [EnumServiceFunction("修改现券买卖订单", "updateOrder", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        UpdateOrder = 20003,

        /// <summary>
        /// 4.修改现券买卖订单草稿
        /// </summary>
        [EnumServiceFunction("修改现券买卖订单草稿", "updateOrderDraft", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        UpdateOrderDraft = 20004,

        /// <summary>
        /// 5.订单详情查询
        /// </summary>
        [EnumServiceFunction("订单详情查询", "queryOrderDetail", "proxy", "g", "v", ServiceTypes.Http)]
        QueryOrderDetail = 20005,

        /// <summary>
        /// 6.银行间通用成交查询服务
        /// </summary>
        [EnumServiceFunction("银行间通用成交查询服务", "queryBankDealCommon", "proxy", "g", "v", ServiceTypes.Http)]
        QueryBankDealCommon = 20006,

        /// <summary>
        /// 7.手工成交订单补录
        /// </summary>
        [EnumServiceFunction("手工成交订单补录", "appendManualDealOrder", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        AppendManualDealOrder = 20007,

        /// <summary>
        /// 8. 债券定价
        /// </summary>
        [EnumServiceFunction("债券定价", "getBondPrice", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        BondPrice = 20501,

        /// <summary>
        /// 9. 计算债券应应计利息
        /// </summary>
        [EnumServiceFunction("计算债券应计利息", "getBondAccruedInterest", "FC-SysMng-MarketData-Service", "g", "v", ServiceTypes.Http)]
        BondAccruedInterest = 20502,
        #endregion 订单公共服务

        #region 审批工作流服务

        /// <summary>
        /// 1.查询我的订单待办任务（分页查询，用于流程处理首页）
        /// </summary>
        [EnumServiceFunction("查询我的订单待办任务", "queryMyOrderTasks", "proxy", "g", "v", ServiceTypes.Http)]
        QueryApprovalOrder = 20301,

        /// <summary>
        /// 2.获取流程实例图
        /// </summary>
        [EnumServiceFunction("获取流程实例图", "queryGraph", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        QueryGraph = 20302,

        /// <summary>
        /// 3.结束流程实例（审批流拒绝按钮使用）
        /// </summary>
        [EnumServiceFunction("结束流程实例（审批流拒绝按钮使用）", "endProcess", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        EndProcess = 20303,

        /// <summary>
        /// 4.获取留痕信息
        /// </summary>
        [EnumServiceFunction("获取留痕信息", "queryWorkflowOperationLogs", "fc-pubcomp-workflow", "g", "v", ServiceTypes.Http)]
        QueryWorkflowOperationLogs = 20304,

        /// <summary>
        /// 5.工作流审批 (新补充)
        /// </summary>
        [EnumServiceFunction("工作流审批", "submitTask", "fc-pubcomp-workflow", "g", "v", ServiceTypes.Http)]
        ApproveOrder = 20305,

        /// <summary>
        /// 6.订单审批拒绝 (新补充)
        /// </summary>
        [EnumServiceFunction("订单审批拒绝", "approveRejectOrder", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        ApproveRejectOrder = 20306,
        #endregion 审批工作流服务

        #region 订单服务

        /// <summary>
        /// 1.查询我的当日现券买卖订单
        /// </summary>
        [EnumServiceFunction("查询我的当日现券买卖订单", "queryMyBondOrder", "proxy", "g", "v", ServiceTypes.Http)]
        QueryMyBondOrder = 20101,

        /// <summary>
        /// 2.查询我的当日所有订单
        /// </summary>
        [EnumServiceFunction("查询我的当日所有订单", "queryMyOrder", "proxy", "g", "v", ServiceTypes.Http)]
        QueryMyOrder = 20102,

        /// <summary>
        /// 3.撤销订单 (新补充)
        /// </summary>
        [EnumServiceFunction("撤销订单", "cancelOrder", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        CancelOrder = 20103,

        /// <summary>
        /// 4.删除订单草稿
        /// </summary>
        [EnumServiceFunction("删除订单草稿", "removeOrderDraft", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        RemoveOrderDraft = 20104,

        /// <summary>
        /// 5.查询订单附件
        /// </summary>
        [EnumServiceFunction("查询订单附件", "queryOrderAttach", "proxy", "g", "v", ServiceTypes.Http)]
        QueryOrderAttach = 20105,

        /// <summary>
        /// 6.创建订单附件
        /// </summary>
        [EnumServiceFunction("创建订单附件", "createOrderAttach", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        CreateOrderAttach = 20106,

        /// <summary>
        /// 7.删除订单附件
        /// </summary>
        [EnumServiceFunction("删除订单附件", "removeOrderAttach", "fc-oms-order", "g", "v", ServiceTypes.Http)]
        RemoveOrderAttach = 20107,

        /// <summary>
        /// 8.查询组合交易订单
        /// </summary>
        [EnumServiceFunction("查询组合交易订单", "queryCombOrder", "proxy", "g", "v", ServiceTypes.Http)]
        TQueryCombOrder = 20108,
        #endregion 订单服务

        #region 执行服务
        /// <summary>
        /// 1.我执行的订单查询
        /// </summary>
        [EnumServiceFunction("我执行的订单查询", "queryTraderOrder", "proxy", "g", "v", ServiceTypes.Http)]
        QueryMyExecuteOrder = 20401,

        /// <summary>
        /// 2.执行报价信息查询
        /// </summary>
        [EnumServiceFunction("执行报价信息查询", "queryQuoteInfo", "proxy", "g", "v", ServiceTypes.Http)]
        QueryQuoteInfo = 20402,

        /// <summary>
        /// 3.匹配订单 (新补充)
        /// </summary>
        [EnumServiceFunction("匹配订单", "matchOrder", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        MatchOrder = 20403,

        /// <summary>
        /// 4.成交拒绝 (新补充)
        /// </summary>
        [EnumServiceFunction("成交拒绝", "refuseDeal", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        RefuseDeal = 20404,

        /// <summary>
        /// 5.成交确认 (新补充)
        /// </summary>
        [EnumServiceFunction("成交确认", "confirmDeal", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        ConfirmDeal = 20405,

        /// <summary>
        /// 6.报价发送 (新补充)
        /// </summary>
        [EnumServiceFunction("报价发送", "sendExecute", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        SendExecute = 20406,

        /// <summary>
        /// 7.订单执行 (新补充)
        /// </summary>
        [EnumServiceFunction("订单执行", "executeOrder", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        ExecuteOrder = 20407,

        /// <summary>
        /// 8.报价撤销 (新补充)
        /// </summary>
        [EnumServiceFunction("报价撤销", "cancelExecute", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        CancelExecute = 20408,

        /// <summary>
        /// 9.报价修改 (新补充)
        /// </summary>
        [EnumServiceFunction("报价修改", "updateExecute", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        UpdateExecute = 20409,

        /// <summary>
        /// 10.报价详情查询 (新补充)
        /// </summary>
        [EnumServiceFunction("报价详情查询", "queryQuoteDetail", "fc-oms-trade", "g", "v", ServiceTypes.Http)]
        QueryQuoteDetail = 20410,

        /// <summary>
        /// 11.查询请求报价回应信息
        /// </summary>
        [EnumServiceFunction("查询请求报价回应信息", "queryReqQuoteResponse", "proxy", "g", "v", ServiceTypes.Http)]
        QueryReqQuoteResponse = 20411,

        /// <summary>
        /// 12.执行质押式回购报价信息查询
        /// </summary>
        [EnumServiceFunction("执行质押式回购报价信息查询", "queryPledgeRepoQuoteInfo", "proxy", "g", "v", ServiceTypes.Http)]
        QueryPledgeRepoQuoteInfo = 20412,

        #endregion 执行服务

        #region 交易相关服务测试
        /// <summary>
        /// 0.交易相关服务测试
        /// </summary>
        [EnumServiceFunction("XXXXX", "XXX", "XX", "g", "v", ServiceTypes.Http)]
        Test = 20201,
        #endregion 交易相关服务测试

        #region 证券库存

        /// <summary>
        /// 1.组合证券库存综合查询(OMS现券买卖)
        /// //使用MDS公用，OMS查询证券库存使用的接口，与证券持仓明细查询功能相似
        /// </summary>
        [EnumServiceFunction("组合证券库存综合查询(OMS现券买卖)", "queryPositionInventoryForBond", "proxy", "g", "v", ServiceTypes.Http)]
        QueryPositionInventoryForBond = 20601,
        #endregion 证券库存
    }

    /// <summary>
    /// 服务请求方式
    /// </summary>
    public enum ServiceTypes
    {
        /// <summary>
        /// Members take their numbers from their positions, so Http is 0. It is also the default of
        /// the enum, so an unset ServiceTypes field reads as Http. Every EnumServiceFunction
        /// attribute on ServiceFunctions passes ServiceTypes.Http.
        /// </summary>
        Http,
        /// <summary>
        /// T3 is 1 by position. Inserting a member before it would shift that number and change the
        /// meaning of stored values. No attribute in ServiceFunctions uses it.
        /// </summary>
        T3
    }

    /// <summary>
    /// Stands apart from the two enums above: it declares a key and one method, and any type that
    /// implements it must supply both.
    /// </summary>
    public interface IBaseCacheModel
    {
        /// <summary>
        /// Get-only in the interface, so code holding an IBaseCacheModel can read the key but not
        /// assign it through this reference.
        /// </summary>
        String Key { get; }

        /// <summary>
        /// Takes a second object of the same interface and a topic name string, and returns a
        /// Boolean. The signature fixes nothing about how newData is used or what true and false
        /// mean, so each implementation defines that.
        /// </summary>
        Boolean ThrowData(IBaseCacheModel newData, String topicName);
    }
}
