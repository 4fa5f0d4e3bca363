using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.BaseControls.Windows
{
    /// <summary>
    /// 全局控件颜色
    /// </summary>
    public static class ZalrirenColors
    {
        /// <summary>
        /// 主题色
        /// </summary>
        public static readonly ComponentResourceKey Accent = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccent");


        /// <summary>
        /// 主题色
        /// </summary>
        public static readonly ComponentResourceKey AccentLight = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentLight");

        /// <summary>
        /// 主题色
        /// </summary>
        public static readonly ComponentResourceKey AccentDark= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentDark");
        /// <summary>
        /// 阴影
        /// </summary>
        public static readonly ComponentResourceKey DropShadowEffect = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDropShadowEffectColor");
        /// <summary>
        /// 遮罩
        /// </summary>
        public static readonly ComponentResourceKey Mask = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMaskColor");

        /// <summary>
        /// 业务状态背景 - 正常
        /// </summary>
        public static readonly ComponentResourceKey StatusNormalBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusNormalBack");

        /// <summary>
        /// 业务状态 - 错误
        /// </summary>
        public static readonly ComponentResourceKey StatusError = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusError");
        /// <summary>
        /// 业务状态 - 错误 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey StatusErrorHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusErrorHover");
        /// <summary>
        /// 业务状态 - 错误 - 按下
        /// </summary>
        public static readonly ComponentResourceKey StatusErrorPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusErrorPressed");
        /// <summary>
        /// 业务状态 - 错误 - 背景
        /// </summary>
        public static readonly ComponentResourceKey StatusErrorBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusFailedBack");
        /// <summary>
        /// 业务状态 - 警告
        /// </summary>
        public static readonly ComponentResourceKey StatusWarning = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusWarning");
        /// <summary>
        /// 业务状态 - 警告 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey StatusWarningHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusWarningHover");
        /// <summary>
        /// 业务状态 - 警告 - 按下
        /// </summary>
        public static readonly ComponentResourceKey StatusWarningPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusWarningPressed");
        /// <summary>
        /// 业务状态 - 警告 - 背景
        /// </summary>
        public static readonly ComponentResourceKey StatusWarningBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusWarningBack");
        /// <summary>
        /// 业务状态 - 成功
        /// </summary>
        public static readonly ComponentResourceKey StatusSuccess = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusSuccess");
        /// <summary>
        /// 业务状态 - 成功 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey StatusSuccessHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusSuccessHover");
        /// <summary>
        /// 业务状态 - 成功 - 按下
        /// </summary>
        public static readonly ComponentResourceKey StatusSuccessPressed= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusSuccessPressed");
        /// <summary>
        /// 业务状态 - 成功 - 背景
        /// </summary>
        public static readonly ComponentResourceKey StatusSuccessBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStatusSuccessBack");

        /// <summary>
        /// 控件字体 - 一般
        /// </summary>
        public static readonly ComponentResourceKey CtrlFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlFore");
        /// <summary>
        /// 控件字体 - 一般 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeHover");
        /// <summary>
        /// 控件字体 - 一般 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CtrlForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForePressed");
        /// <summary>
        /// 控件字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeSelected");
        /// <summary>
        /// 控件字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeDisabled");

        /// <summary>
        /// 控件字体 - 第二
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeSecondary = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeSecondary");
        /// <summary>
        /// 控件字体 - 第三
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeAuxiliary = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeAuxiliary");
        /// <summary>
        /// 控件字体 - 链接
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeLink = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeLink");

        /// <summary>
        /// 控件字体 - 代码
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeCode = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeCode");

        /// <summary>
        /// 控件字体 - 金额
        /// </summary>
        public static readonly ComponentResourceKey CtrlForeAmount = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlForeAmount");

        /// <summary>
        /// 控件背景
        /// </summary>
        public static readonly ComponentResourceKey CtrlBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBack");
        /// <summary>
        /// 控件背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CtrlBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBackHover");
        /// <summary>
        /// 控件背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CtrlBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBackPressed");
        /// <summary>
        /// 控件背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CtrlBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBackSelected");
        /// <summary>
        /// 控件背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey CtrlBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBackDisabled");

        /// <summary>
        /// 控件边框
        /// </summary>
        public static readonly ComponentResourceKey CtrlBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBolder");
        /// <summary>
        /// 控件边框 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CtrlBorderHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBolderHover");
        /// <summary>
        /// 控件边框 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CtrlBorderPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBolderPressed");
        /// <summary>
        /// 控件边框 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CtrlBorderSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBolderSelected");
        /// <summary>
        /// 控件边框 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey CtrlBorderDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCtrlBolderDisabled");

        /// <summary>
        /// 水印字体
        /// </summary>
        public static readonly ComponentResourceKey Watermark = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenWatermarkFore");

        /// <summary>
        /// 分隔符
        /// </summary>
        public static readonly ComponentResourceKey Separator = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSeparator");
        /// <summary>
        /// * 号
        /// </summary>
        public static readonly ComponentResourceKey Star= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenStar");



        /// <summary>
        ///  窗口 - 背景
        /// </summary>
        public static readonly ComponentResourceKey WindowBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenWinBack");

        /// <summary>
        /// 窗口 - 内容 - 背景
        /// </summary>
        public static readonly ComponentResourceKey WindowContentBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenWinContentBack");



        /// <summary>
        /// 按钮 一般- 背景
        /// </summary>
        public static readonly ComponentResourceKey BtnBack= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnBack");
        /// <summary>
        /// 按钮 一般 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey BtnBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnBackHover");
        /// <summary>
        /// 按钮 一般 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey BtnBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnBackPressed");
        /// <summary>
        /// 按钮 一般 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey BtnBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnBackSelected");
        /// <summary>
        /// 按钮 一般 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey BtnBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnBackDisabled");

        /// <summary>
        /// 按钮 一般- 字体
        /// </summary>
        public static readonly ComponentResourceKey BtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnFore");
        /// <summary>
        /// 按钮 一般 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey BtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnForeHover");
        /// <summary>
        /// 按钮 一般 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey BtnForePressed= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnForePressed");
        /// <summary>
        /// 按钮 一般 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey BtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnForeSelected");
        /// <summary>
        /// 按钮 一般 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey BtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBtnForeDisabled");

        /// <summary>
        /// 按钮 次要- 背景
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnBack");
        /// <summary>
        /// 按钮 次要 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnBackHover");
        /// <summary>
        /// 按钮 次要 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnBackPressed");
        /// <summary>
        /// 按钮 次要 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnBackSelected");
        /// <summary>
        /// 按钮 次要 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnBackDisabled= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnBackDisabled");


        /// <summary>
        /// 按钮 次要 - 字体
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnFore");
        /// <summary>
        /// 按钮 次要 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnForeHover");
        /// <summary>
        /// 按钮 次要 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnForePressed");
        /// <summary>
        /// 按钮 次要 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnForeSelected");
        /// <summary>
        /// 按钮 次要 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey SecondaryBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryBtnForeDisabled");


        /// <summary>
        /// 按钮 描边 - 字体
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnFore");
        /// <summary>
        /// 按钮 描边 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnForeHover");
        /// <summary>
        /// 按钮 描边 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnForePressed");
        /// <summary>
        /// 按钮 描边 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnForeSelected");
        /// <summary>
        /// 按钮 描边 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnForeDisabled");


        /// <summary>
        /// 按钮 描边 - 边框
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnBorder");
        /// <summary>
        /// 按钮 描边 - 边框 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnBorderHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnBorderHover");
        /// <summary>
        /// 按钮 描边 - 边框 - 按下
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnBorderPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnBorderPressed");
        /// <summary>
        /// 按钮 描边 - 边框 - 选中
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnBorderSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnBorderSelected");
        /// <summary>
        /// 按钮 描边 - 边框 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey BorderBtnBorderDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBorderBtnBorderDisabled");


        /// <summary>
        /// 按钮 文字 - 字体
        /// </summary>
        public static readonly ComponentResourceKey TextBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBtnFore");
        /// <summary>
        /// 按钮 文字 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey TextBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBtnForeHover");
        /// <summary>
        /// 按钮 文字 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey TextBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBtnForePressed");
        /// <summary>
        /// 按钮 文字 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey TextBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBtnForeSelected");
        /// <summary>
        /// 按钮 文字 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey TextBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBtnForeDisabled");


        /// <summary>
        /// 按钮 图标 - 背景
        /// </summary>
        public static readonly ComponentResourceKey IconBtnBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnBack");
        /// <summary>
        /// 按钮 图标 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey IconBtnBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnBackHover");
        /// <summary>
        /// 按钮 图标 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey IconBtnBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnBackPressed");
        /// <summary>
        /// 按钮 图标 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey IconBtnBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnBackSelected");
        /// <summary>
        /// 按钮 图标 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey IconBtnBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnBackDisabled");


        /// <summary>
        /// 按钮 图标 - 字体
        /// </summary>
        public static readonly ComponentResourceKey IconBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnFore");
        /// <summary>
        /// 按钮 图标 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey IconBtnForeHover= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnForeHover");
        /// <summary>
        /// 按钮 图标 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey IconBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnForePressed");
        /// <summary>
        /// 按钮 图标 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey IconBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnForeSelected");
        /// <summary>
        /// 按钮 图标 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey IconBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenIconBtnForeDisabled");


        /// <summary>
        /// 按钮 图标 - 主按钮 - 字体
        /// </summary>
        public static readonly ComponentResourceKey MainIconBtnFore= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMainIconBtnFore");
        /// <summary>
        /// 按钮 图标 - 主按钮 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey MainIconBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMainIconBtnForeHover");
        /// <summary>
        /// 按钮 图标 - 主按钮 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey MainIconBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMainIconBtnForePressed");
        /// <summary>
        /// 按钮 图标 - 主按钮 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey MainIconBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMainIconBtnForeSelected");
        /// <summary>
        /// 按钮 图标 - 主按钮 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey MainIconBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMainIconBtnForeDisabled");
        /// <summary>
        /// 按钮 图标 - 次要按钮 - 字体
        /// </summary>
        public static readonly ComponentResourceKey SecondaryIconBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryIconBtnFore");
        /// <summary>
        /// 按钮 图标 - 次要按钮 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey SecondaryIconBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryIconBtnForeHover");
        /// <summary>
        /// 按钮 图标 - 次要按钮 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey SecondaryIconBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryIconBtnForePressed");
        /// <summary>
        /// 按钮 图标 - 次要按钮 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey SecondaryIconBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryIconBtnForeSelected");
        /// <summary>
        /// 按钮 图标 - 次要按钮 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey SecondaryIconBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSecondaryIconBtnForeDisabled");


        /// <summary>
        /// 按钮 图标 - 强调按钮 - 字体
        /// </summary>
        public static readonly ComponentResourceKey AccentIconBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentIconBtnFore");
        /// <summary>
        /// 按钮 图标 - 强调按钮 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey AccentIconBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentIconBtnForeHover");
        /// <summary>
        /// 按钮 图标 - 强调按钮 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey AccentIconBtnForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentIconBtnForePressed");
        /// <summary>
        /// 按钮 图标 - 强调按钮 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey AccentIconBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentIconBtnForeSelected");
        /// <summary>
        /// 按钮 图标 - 强调按钮 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey AccentIconBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenAccentIconBtnForeDisabled");


        /// <summary>
        /// 按钮 开关 - 背景
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnBack");
        /// <summary>
        /// 按钮 开关 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnBackSelected");
        /// <summary>
        /// 按钮 开关 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnBackDisabled");


        /// <summary>
        /// 按钮 开关 - 字体
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnFore");
        /// <summary>
        /// 按钮 开关 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnForeHover");
        /// <summary>
        /// 按钮 开关 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnForeSelected");
        /// <summary>
        /// 按钮 开关 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnForeDisabled");


        /// <summary>
        /// 按钮 开关 - 滑块 - 背景
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnToggleBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnToggleBack");
        /// <summary>
        /// 按钮 开关 - 滑块 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey SwitchBtnToggleBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenSwitchBtnBackToggleSelected");


        /// <summary>
        /// CheckBox - 背景
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBack");
        /// <summary>
        /// CheckBox - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBackHover");
        /// <summary>
        /// CheckBox - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBackPressed");
        /// <summary>
        /// CheckBox - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBackSelected");
        /// <summary>
        /// CheckBox - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBackDisabled");
 


        /// <summary>
        /// CheckBox - 字体
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxFore");
        /// <summary>
        /// CheckBox - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxForeHover");
        /// <summary>
        /// CheckBox - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxForePressed");
        /// <summary>
        /// CheckBox - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxForeSelected");
        /// <summary>
        /// CheckBox - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxForeDisabled");


        /// <summary>
        /// CheckBox - 边框
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBorder");
        /// <summary>
        /// CheckBox - 边框 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBorderHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBorderHover");
        /// <summary>
        /// CheckBox - 边框 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBorderPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBorderPressed");
        /// <summary>
        /// CheckBox - 边框 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBorderSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBorderSelected");
        /// <summary>
        /// CheckBox - 边框 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey CheckBoxBorderDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCheckBoxBorderDisabled");


        /// <summary>
        /// 单选按钮 - 背景
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBack");
        /// <summary>
        /// 单选按钮 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBackHover");
        /// <summary>
        /// 单选按钮 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBackPressed");
        /// <summary>
        /// 单选按钮 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBackSelected");
        /// <summary>
        /// 单选按钮 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBackDisabled");
 

        /// <summary>
        /// 单选按钮 - 字体
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonFore");
        /// <summary>
        /// 单选按钮 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonForeHover");
        /// <summary>
        /// 单选按钮 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonForePressed");
        /// <summary>
        /// 单选按钮 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonForeSelected =new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonForeSelected");
        /// <summary>
        /// 单选按钮 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonForeDisabled");


        /// <summary>
        /// 单选按钮 - 边框
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBorder");
        /// <summary>
        /// 单选按钮 - 边框 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBorderHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBorderHover");
        /// <summary>
        /// 单选按钮 - 边框 - 按下
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBorderPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBorderPressed");
        /// <summary>
        /// 单选按钮 - 边框 - 选中
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBorderSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBorderSelected");
        /// <summary>
        /// 单选按钮 - 边框 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey RatioButtonBorderDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenRatioButtonBorderDisabled");


        /// <summary>
        /// 文本框 - 背景
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBack");
        /// <summary>
        /// 文本框 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBackHover");
        /// <summary>
        /// 文本框 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBackPressed");
        /// <summary>
        /// 文本框 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBackSelected");
        /// <summary>
        /// 文本框 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBackDisabled");


        /// <summary>
        /// 文本框 - 字体
        /// </summary>
        public static readonly ComponentResourceKey TextBoxFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxFore");
        /// <summary>
        /// 文本框 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey TextBoxForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxForeHover");
        /// <summary>
        /// 文本框 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey TextBoxForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxForePressed");
        /// <summary>
        /// 文本框 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey TextBoxForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxForeSelected");
        /// <summary>
        /// 文本框 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey TextBoxForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxForeDisabled");


        /// <summary>
        /// 文本框 - 边框
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBorder");
        /// <summary>
        /// 文本框 - 边框 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBorderHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBorderHover");
        /// <summary>
        /// 文本框 - 边框 - 按下
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBorderPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBorderPressed");
        /// <summary>
        /// 文本框 - 边框 - 选中
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBorderSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBorderSelected");
        /// <summary>
        /// 文本框 - 边框 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey TextBoxBorderDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTextBoxBorderDisabled");

        /// <summary>
        /// ComboBoxItem - 实体 - 背景
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxItemBack");
        /// <summary>
        /// ComboBoxItem - 实体 - 悬停
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxItemBackHover");
        /// <summary>
        /// ComboBoxItem - 实体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxItemBackSelected");

        /// <summary>
        /// ComboBoxItem - 实体 - 字体
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxItemFore");
        /// <summary>
        /// ComboBoxItem - 实体 - 悬停
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxItemForeHover");
        /// <summary>
        /// ComboBoxItem - 实体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxItemForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxItemForeSelected");

        /// <summary>
        /// ComboBox - 选中 - 背景
        /// </summary>
        public static readonly ComponentResourceKey ComboBoxSelectedItemBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenComboBoxSelectedItemBack");

        /// <summary>
        /// 标签 - 字体
        /// </summary>
        public static readonly ComponentResourceKey LabelFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenLabelFore");


        /// <summary>
        /// Expander - 背景
        /// </summary>
        public static readonly ComponentResourceKey ExpanderBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderBack");
        /// <summary>
        /// Expander - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey ExpanderBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderBackHover");
        /// <summary>
        /// Expander - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey ExpanderBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderBackDisabled");
 

        /// <summary>
        /// Expander - 字体
        /// </summary>
        public static readonly ComponentResourceKey ExpanderFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderFore");
        /// <summary>
        /// Expander - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey ExpanderForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderForeHover");
        /// <summary>
        /// Expander - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey ExpanderForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderForeSelected");
        /// <summary>
        /// Expander - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey ExpanderForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderForeDisabled");

        /// <summary>
        /// Expander - 边框
        /// </summary>
        public static readonly ComponentResourceKey ExpanderBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenExpanderBorder");


        /// <summary>
        /// ScrollBar - 背景
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenScrollBarBack");
        /// <summary>
        /// ScrollBar - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenScrollBarBackHover");
        /// <summary>
        /// ScrollBar - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenScrollBarBackPressed");
        /// <summary>
        /// ScrollBar - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey ScrollBarBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenScrollBarBackDisabled");
 
        
        /// <summary>
        /// TabControl - 背景
        /// </summary>
        public static readonly ComponentResourceKey TabControlBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabCtrlBack");



        /// <summary>
        /// TabItem - 字体
        /// </summary>
        public static readonly ComponentResourceKey TabItemFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemFore");
        /// <summary>
        /// TabItem - 字体- 滑过
        /// </summary>
        public static readonly ComponentResourceKey TabItemForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemForeHover");
        /// <summary>
        /// TabItem - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey TabItemForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemForeSelected");
        /// <summary>
        /// TabItem - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey TabItemForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemForeDisabled");


        /// <summary>
        /// TabItem - 背景 
        /// </summary>
        public static readonly ComponentResourceKey TabItemBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemBack");
        /// <summary>
        /// TabItem - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey TabItemBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemBackHover");
        /// <summary>
        /// TabItem - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey TabItemBackSelected= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemBackSelected");
        /// <summary>
        /// TabItem - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey TabItemBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenTabItemBackDisabled");


        /// <summary>
        /// 气泡实体 - 背景
        /// </summary>
        public static readonly ComponentResourceKey BubbleBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBubbleBack");
        /// <summary>
        /// 气泡实体 - 边框
        /// </summary>
        public static readonly ComponentResourceKey BubbleBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenBubbleBorder");

 


        /// <summary>
        /// 对话框实体 - 背景
        /// </summary>
        public static readonly ComponentResourceKey DialogBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDialogBack");

        /// <summary>
        /// 对话框实体 - 标题 - 背景
        /// </summary>
        public static readonly ComponentResourceKey DialogTitleBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDialogTitleBack");

        /// <summary>
        /// 对话框实体 - 标题 - 分隔线
        /// </summary>
        public static readonly ComponentResourceKey DialogTitleSeparatorStroke = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDialogTitleSeparatorStroke");
 


        /// <summary>
        /// 标准表格实体 - 背景
        /// </summary>
        public static readonly ComponentResourceKey DataGridBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridBack");


        /// <summary>
        /// 标准表格实体 - 字体
        /// </summary>
        public static readonly ComponentResourceKey DataGridFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridFore");

        /// <summary>
        /// 标准表格实体 - 边框
        /// </summary>
        public static readonly ComponentResourceKey DataGridBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridBorder");



        /// <summary>
        /// 标准表格实体 - 网格线
        /// </summary>
        public static readonly ComponentResourceKey DataGridGridLine = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridGridLine");
        /// <summary>
        /// 标准表格实体 - CheckBox - 边框
        /// </summary>
        public static readonly ComponentResourceKey DataGridGridCheckBoxBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridGridCheckBoxBorder");



        /// <summary>
        /// 标准表格实体 - 标头 - 背景
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderBack");
        /// <summary>
        /// 标准表格实体 - 标头 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderBackHover");
        /// <summary>
        /// 标准表格实体 - 标头 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderBackPressed");
        /// <summary>
        /// 标准表格实体 - 标头 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderBackDisabled");


        /// <summary>
        /// 标准表格实体 - 标头 - 字体
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderFore");
        /// <summary>
        /// 标准表格实体 - 标头 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderForeHover");
        /// <summary>
        /// 标准表格实体 - 标头 - 字体 - 按下
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderForePressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderForePressed");
        /// <summary>
        /// 标准表格实体 - 标头 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey DataGridHeaderForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridHeaderForeDisabled");



        /// <summary>
        /// 标准表格实体 - 行 - 背景
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowBack= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowBack");

        /// <summary>
        /// 标准表格实体 - 行 - 背景 - 备选
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowBackAlternative= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowBackAlternative");

        /// <summary>
        /// 标准表格实体 - 行 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowBackHover");
        /// <summary>
        /// 标准表格实体 - 行 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowBackSelected");
        /// <summary>
        /// 标准表格实体 - 行 - 背景 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowBackDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowBackDisabled");


        /// <summary>
        /// 标准表格实体 - 行 - 字体
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowFore");
        /// <summary>
        /// 标准表格实体 - 行 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowForeHover");
        /// <summary>
        /// 标准表格实体 - 行 - 字体 - 选中
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowForeSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowForeSelected");
        /// <summary>
        /// 标准表格实体 - 行 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey DataGridRowForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenDataGridRowForeDisabled");
 

        /// <summary>
        /// 菜单实体 - 背景
        /// </summary>
        public static readonly ComponentResourceKey MenuBack = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuBack");

        /// <summary>
        /// 菜单实体 - 字体
        /// </summary>
        public static readonly ComponentResourceKey MenuFore = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuFore");
        /// <summary>
        /// 菜单实体 - 字体 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey MenuForeHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuForeHover");
        /// <summary>
        /// 菜单实体 - 字体 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey MenuForeDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuForeDisabled");

        /// <summary>
        /// 菜单实体 - 边框
        /// </summary>
        public static readonly ComponentResourceKey MenuBorder = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuBorder");

        /// <summary>
        /// 菜单实体 - *
        /// </summary>
        public static readonly ComponentResourceKey MenuStarSeparator = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuStarSeparator");

        /// <summary>
        /// 菜单实体 - 图标
        /// </summary>
        public static readonly ComponentResourceKey MenuIconBrush= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuIconBrush");
        /// <summary>
        /// 菜单实体 - 图标 - 禁用
        /// </summary>
        public static readonly ComponentResourceKey MenuIconBrushDisabled = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuIconBrushDisabled");

        /// <summary>
        /// 菜单实体 - 展开按钮 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey MenuExpandButtonBackSelected = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuExpandButtonBackSelected");


        /// <summary>
        /// 菜单实体 - 三级按钮 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey MenuThirdButtonBackHover = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenMenuThirdButtonBackHover");



        /// <summary>
        /// 日历实体 - 背景
        /// </summary>
        public static readonly ComponentResourceKey CalendarBack= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarBack");

        /// <summary>
        /// 日历实体 - 分隔线
        /// </summary>
        public static readonly ComponentResourceKey CalendarSeparator = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarSeparator");


        /// <summary>
        /// 日历实体 - 按钮 - 背景
        /// </summary>
        public static readonly ComponentResourceKey CalendarButtonBack= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarButtonBack");

        /// <summary>
        /// 日历实体 - 按钮 - 背景 - 滑过
        /// </summary>
        public static readonly ComponentResourceKey CalendarButtonBackHover= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarButtonBackHover");
        /// <summary>
        /// 日历实体 - 按钮 - 背景 - 选中
        /// </summary>
        public static readonly ComponentResourceKey CalendarButtonBackSelected= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarButtonBackSelected");
        /// <summary>
        /// 日历实体 - 按钮 - 背景 - 按下
        /// </summary>
        public static readonly ComponentResourceKey CalendarButtonBackPressed = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarButtonBackPressed");

        /// <summary>
        /// 日历实体 - 按钮 - 字体
        /// </summary>
        public static readonly ComponentResourceKey CalendarButtonFore= new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarButtonFore");
        /// <summary>
        /// 日历实体 - 按钮 - 字体 - 非活动
        /// </summary>
        public static readonly ComponentResourceKey CalendarButtonForeIsInactive = new ComponentResourceKey(typeof(ZalrirenColors), "ZalrirenCalendarButtonForeIsInactive");
    }



}
