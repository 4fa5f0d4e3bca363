/*
 * A user control exposes three bindable properties: a commit command, a result object and a
 * business type. Its constructor wires the command to OnCommitCommand. When the command runs with
 * the bond trade business type, it fills the object held in ResultObj with fixed bond order
 * fields. Because the object is changed in place, anything else holding the same order sees the
 * new values. For any other business type the command does nothing.
 */
using ZALRIREN.Framework.FCClientInfrastructure.Utility;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.Models;
using Alnonex.Framework.Utility;
using System;
using System.Net.Mail;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ZALRIREN.Framework.Components
{
    public class CompIntelligentInstruction : UserControl
    {
        static CompIntelligentInstruction()
        {
         
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(CompIntelligentInstruction),
                new FrameworkPropertyMetadata(typeof(CompIntelligentInstruction)));
        }

        /// <summary>
        /// Defaults to NaN, which WPF width properties treat as Auto, so a template that binds a
        /// Width to it sizes to content until a value is set.
        /// </summary>
        public static readonly DependencyProperty TextWidthProperty = DependencyProperty.Register("TextWidth", typeof(double), typeof(CompIntelligentInstruction), new PropertyMetadata(Double.NaN));

        public double TextWidth
        {
            get { return (double)GetValue(TextWidthProperty); }
            set { SetValue(TextWidthProperty, value); }
        }
        #region CommitCommand属性
        public static readonly DependencyProperty CommitCommandProperty =
            DependencyProperty.Register("CommitCommand", typeof(ICommand),
                typeof(CompIntelligentInstruction),
                 new PropertyMetadata(null));

        public ICommand CommitCommand
        {
            get => (ICommand)GetValue(CommitCommandProperty);
            set => SetValue(CommitCommandProperty, value);
        }
        #endregion
        public CompIntelligentInstruction()
        {
            // SetCurrentValue changes the effective value without installing a local value, so
            // margin and alignment setters from a style can still take effect.
            SetCurrentValue(MarginProperty, new Thickness(8));
            SetCurrentValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            // The command is stored as an ordinary local value. A binding or value assigned to
            // CommitCommand later replaces it, and then OnCommitCommand no longer runs.
            CommitCommand = new RelayCommand(OnCommitCommand);
        }

        #region ResultObj属性
        public static readonly DependencyProperty ResultObjProperty =
            DependencyProperty.Register("ResultObj", typeof(object),
                typeof(CompIntelligentInstruction),
                 new PropertyMetadata(null));

        public object ResultObj
        {
            get => GetValue(ResultObjProperty);
            set => SetValue(ResultObjProperty, value);
        }
        #endregion
        #region BusinessType 属性
        public static readonly DependencyProperty BusinessTypeProperty =
            DependencyProperty.Register("BusinessType", typeof(IntelligentInstructionTypeEnum),
                typeof(CompIntelligentInstruction),
                 new PropertyMetadata(IntelligentInstructionTypeEnum.BondTrade));

        public IntelligentInstructionTypeEnum BusinessType
        {
            get => (IntelligentInstructionTypeEnum)GetValue(BusinessTypeProperty); 
            set => SetValue(BusinessTypeProperty,value);
        }
        #endregion
        private void OnCommitCommand()
        {
            var parvalueTotal = 40000000;
            if (BusinessType == IntelligentInstructionTypeEnum.BondTrade)
            {
                // The as cast yields null for anything that is not a BondOrder. ResultObj must
                // therefore hold a BondOrder whose BondInfo is set before the command runs,
                // because its members are written straight away.
                var bondOrder = GetValue(ResultObjProperty) as BondOrder;
                bondOrder.EntrustDirection = 1;
                bondOrder.SecurityCode = "010221";
                bondOrder.MarketNo = 11;
                bondOrder.SelectedBond = new BondSummary()
                {
                    SecurityCode = "010221",
                    MarketNo = 31,

                };
                bondOrder.BondInfo.ParvalueTotal = parvalueTotal;
                bondOrder.BondInfo.MaturityYield = 0.0312m;
                bondOrder.ClearSpeed = 1;
                bondOrder.BondInfo.CtpyNo = "sys_771575";
                // The counterparty selection carries the same number written to BondInfo.CtpyNo,
                // so the form's selector and the order data name the same counterparty.
                bondOrder.SelectedTradeRival = new CounterParty()
                {
                    ctpy_no = "sys_771575",
                };
             
            }


        }
    }
}
