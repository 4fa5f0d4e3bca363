/*
 * Exposes CreateBondTrade to COM callers under Name. It builds a starting order either from the
 * WebCreateOrderConfig settings, when the message is blank, or by deserialising the JSON message.
 * It then shows SupplementOrderView in a modal dialog owned by the main window. The dialog is
 * passed in through the parameter object, so the form's view model can set its result and close
 * it. The method returns true only if the dialog ended with OK.
 */
using System.Runtime.InteropServices;
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Configuration.Management;
using ZALRIREN.Framework.DataCenter;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.Models;
using System.Text;
using System.Windows;
using Alnonex.Framework.Api;
using ZALRIREN.Framework.WebBrowser;
using Alnonex.Framework.Utility;

namespace ZALRIREN.Framework.Components
{
	//历史原因输出成js对象名
	[ClassInterface(ClassInterfaceType.AutoDual)]
	[ComVisible(true)]
	public class CreateBondTradeWeb : IWebInterop
	{
		private IDataCenterContext _dataCenterContext;
		private ILoggerContext _loggerContext;
		private IContext _context;
		public string Name => "CreateBondTradeHelper";

		public CreateBondTradeWeb(IDataCenterContext dataCenterContext, ILoggerContext loggerContext, IContext context)
		{
			_dataCenterContext = dataCenterContext;
			_loggerContext = loggerContext;
			_context = context;
		}

		/// <summary>
		/// 创建交易窗口
		/// </summary>
		/// <param name="message"></param>
		/// <returns></returns>
		public bool CreateBondTrade(string message)
		{
			var defaultOrder = (BondOrder)FCObjectEx.New(typeof(BondOrder));
			var bondInfo = (BondInfo)FCObjectEx.New(typeof(BondInfo));
			if (string.IsNullOrWhiteSpace(message))
			{
				//计算默认值
				var orderConfig = _dataCenterContext.ConfigurationProvider.GetConfig<WebCreateOrderConfig>();
				//切新的内存地址
				defaultOrder.CopyFrom<BondOrder>(orderConfig);
				bondInfo.CopyFrom(orderConfig.BondInfo);
				defaultOrder.BondInfo = bondInfo;
			}
			else
			{
				//使用web默认值
				defaultOrder = JsonUtil.DeserializeByNsj<BondOrder>(message);
			}

			// Setting the main window as owner keeps the modal dialog tied to it.
			var window = Application.Current.MainWindow;
			var zalrirenDialog = new ZalrirenDialog
			{
				// The form's own buttons commit or cancel and set the result; a dialog button would
				// close the dialog without either.
				Buttons = Buttons.None,
				Title = "创建订单",
				Owner = window,
				SizeToContent = SizeToContent.WidthAndHeight,
				ResizeMode = ResizeMode.NoResize,
				WindowStartupLocation = WindowStartupLocation.CenterScreen,
				ShowMask = true
			};
			// The first argument is the first ASCII byte of Name. For "CreateBondTradeHelper" that
			// is 'C', which is 67.
			var compCreateOrModifyOrderParameter = new CompCreateOrModifyOrderParameter(Encoding.ASCII.GetBytes(Name)[0],
				BusinessType.WebCreateOrder, null, 0L, zalrirenDialog, defaultOrder);
			var supplementOrderView = new SupplementOrderView(_dataCenterContext, _loggerContext, compCreateOrModifyOrderParameter);
			zalrirenDialog.Content = supplementOrderView;
			// Blocks until the dialog closes; returns true only on an OK result, so cancel or
			// close gives false.
			zalrirenDialog.ShowDialog();
			if (zalrirenDialog.Result == Results.OK)
			{
				return true;
			}

			return false;
		}
	}
}
