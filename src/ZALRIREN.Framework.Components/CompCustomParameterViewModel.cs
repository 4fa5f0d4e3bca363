/*
 * Backs the custom-parameter dialog. The view model holds a CompCustomParameterModel and handles
 * the view's Closing event. When the input control type is 0, it blocks an OK close while the
 * minimum trade value or minimum variable unit fails validation. The model raises property-changed
 * notifications only on real changes, and it turns validate-after-change on for type 0 and off for
 * any other type.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.FCClientInfrastructure.Utility.Extensions;
using ZALRIREN.Framework.Models;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALRIREN.Framework.Components
{
    public class CompCustomParameterViewModel : ViewModelBase
    {
        private CompCustomParameter _view;
        /// <summary>
        /// The model is created before Closing is hooked, so the handler has an instance to check
        /// unless CustomParameter is later set to null.
        /// </summary>
        public CompCustomParameterViewModel(CompCustomParameter view)
        {
            CustomParameter = FCObjectEx.New(typeof(CompCustomParameterModel)) as CompCustomParameterModel;
            _view = view;
            _view.Closing += OnClosing;
        }

        private void OnClosing(object sender, CancelEventArgs e)
        {
            // Only an OK result is checked; closing the dialog any other way skips validation.
            if (_view.Result == Results.OK)
            {
                // Recreates the model if it was cleared, so the checks below never dereference
                // null.
                if (CustomParameter == null)
                {
                    CustomParameter = FCObjectEx.New(typeof(CompCustomParameterModel)) as CompCustomParameterModel;
                }

                if (CustomParameter.InputControlType == 0)
                {
                    // These strings are passed by name to ValidateProps, so they must match the
                    // model's property names exactly.
                    var properties = new List<string> { "MinTradeValue", "MinVariableUnit" };
                    if (!ValidateHelper.ValidateProps(CustomParameter, properties))
                    {
                        // Cancelling the close keeps the dialog open with its current input so the
                        // user can correct it.
                        e.Cancel = true;
                    }
                }
            }
        }

        private CompCustomParameterModel _customParameter;
        /// <summary>
        /// 自定义参数
        /// </summary>
        public CompCustomParameterModel CustomParameter
        {
            get { return _customParameter; }
            set
            {
                // The change notification is raised only for a different instance, which avoids
                // redundant rebinding.
                if (_customParameter != value)
                {
                    _customParameter = value;
                    OnPropertyChanged("CustomParameter");
                }
            }
        }

    }


    public  class CompCustomParameterModel : FCModelBase
    {
        private int _defaultSettleDateRule;
        [DefaultValue(1)]
        public int DefaultSettleDateRule
        {
            set
            {
                if (_defaultSettleDateRule != value)
                {
                    _defaultSettleDateRule = value;
                    OnPropertyChanged("DefaultSettleDateRule");
                }
            }
            get { return _defaultSettleDateRule; }
        }

        private int _inputControlType;
        [DefaultValue(1)]
        public int InputControlType
        {
            set
            {
                if (_inputControlType != value)
                {
                    _inputControlType = value;
                    OnPropertyChanged("InputControlType");
                    // This runs after the change notification, so the validation mode follows the
                    // new type; e.g. setting 0 turns validate-after-change on, and setting 1 turns
                    // it off.
                    OnInputControlTypeChanged();
                }
            }
            get { return _inputControlType; }
        }

        void OnInputControlTypeChanged()
        {
            if (InputControlType == 0)
            {
                ModifyValidateAfterPropertyChanged(true);
            }
            else
            {
                ModifyValidateAfterPropertyChanged(false);
            }
        }


        private decimal? _minTradeValue;
        [Models.Attibutes.NotNull("最低交易量")]
        public decimal? MinTradeValue
        {
            set
            {
                if (_minTradeValue != value)
                {
                    _minTradeValue = value;
                    OnPropertyChanged("MinTradeValue");
                }
            }
            get { return _minTradeValue; }
        }

        private decimal? _minVariableUnit;
        [Models.Attibutes.NotNull("最小变动单位")]
        public decimal? MinVariableUnit
        {
            set
            {
                if (_minVariableUnit != value)
                {
                    _minVariableUnit = value;
                    OnPropertyChanged("MinVariableUnit");
                }
            }
            get { return _minVariableUnit; }
        }


    }
}
