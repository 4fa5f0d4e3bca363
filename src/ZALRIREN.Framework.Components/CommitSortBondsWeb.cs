/*
 * Carries out the ordering step that a hosted web page triggers. The class is exposed to COM so
 * the page can call CommitSortBonds. That method gets a list of pledge bonds either from the saved
 * SortBondsConfig or from the page's JSON. It hands the list to the view model given at
 * construction, then closes the dialog given with it.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows;

namespace ZALRIREN.Framework.Components
{
	/// <summary>
	/// 交换html中点击“下一步”进行的实际业务
	/// </summary>
	[ClassInterface(ClassInterfaceType.AutoDual)]//com客户端控制只暴露可访问的方法和属性
	[ComVisible(true)]//com客户端可见
	public class CommitSortBondsWeb: WebBrowser.IWebInterop
	{
		ZALRIREN.Framework.DataCenter.IDataCenterContext _dataCenterContext;

		Alnonex.Framework.Api.ILoggerContext _loggerContext;

		PledgedBondsViewModel _viewModel;

		ZALRIREN.Framework.BaseControls.ZalrirenDialog _dialog;
		public string Name
		{
			get
			{
				return "CommitSortBondsWebHelper";
			}
		}

		public CommitSortBondsWeb(ZALRIREN.Framework.DataCenter.IDataCenterContext dataCenterContext, Alnonex.Framework.Api.ILoggerContext loggerContext, BaseControls.ZalrirenDialog dialog, PledgedBondsViewModel viewModel)
		{
			_dataCenterContext = dataCenterContext;
			_loggerContext = loggerContext;
			_viewModel = viewModel;
			_dialog = dialog;
		}

		/// <summary>
		/// 网页端点击"下一步”，传过来的message为空时从配置中读取上一次保存的顺序，
		/// 否则按网页传过来的顺序导入
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool CommitSortBonds(string message)
		{
			List<ZALRIREN.Framework.Models.PledgeBond> sortBonds = new List<ZALRIREN.Framework.Models.PledgeBond>();
			// A blank or whitespace-only message falls back to the saved order; SortBondsConfig is
			// itself a list of PledgeBond, so its items are copied in.
			if (string.IsNullOrWhiteSpace(message))
			{
				//取配置
				var sortBondsConfig = _dataCenterContext.ConfigurationProvider.GetConfig<SortBondsConfig>();
				sortBonds.AddRange(sortBondsConfig);

			}
			else
			{
				sortBonds = Alnonex.Framework.Utility.JsonUtil.DeserializeByNsj<List<ZALRIREN.Framework.Models.PledgeBond>>(message);
			}


			//导入指定顺序篮子数据
			_viewModel.ImportSortedBonds(sortBonds);

			//关闭模态窗口
			_dialog.Close();

			// The result is true on every path that reaches this line.
			return true;
		}
	}
}
