/*
 * A confirmation view model for changing a pledge repo order that adds a before/after comparison
 * to its base. The base constructor receives the edited order and the dialog, and only then is the
 * comparison table built. The table is built by reflecting over QueryOrder properties marked with
 * FieldDisplayAttribute, and it keeps one row per element whose displayed value changed. Values
 * are translated through BizDict dictionaries and ObjectExtensions formatting methods, both named
 * by the attribute. ModifyContentTable and ModifyReason raise change notifications so the view can
 * bind to them.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 质押式回购变更提交确认对象
    /// </summary>
    public class ModifyPledgeRepoCommitInfoViewModel : CommitCreatePledgeRepoInfoViewModel
    {
        /// <summary>
        /// Stays null until the constructor builds the table.
        /// </summary>
        private DataTable _modifyContentTable = null;
        private string _modifyReason = null;

        /// <summary>
        /// queryOrder must be non-null because the table builder calls GetType on it.
        /// </summary>
        public ModifyPledgeRepoCommitInfoViewModel(QueryOrder queryOrder, PledgeRepoOrder order, ZalrirenDialog dialog)
            : base(order, dialog)
        {
            //生成比较内容表
            GenerateModifyContentTable(queryOrder, order);
        }

        /// <summary>
        /// Replacing the table raises a notification, but rows added to the current table do not.
        /// </summary>
        public DataTable ModifyContentTable
        {
            get { return this._modifyContentTable; }
            set
            {
                this._modifyContentTable = value;
                OnPropertyChanged("ModifyContentTable");
            }
        }

        /// <summary>
        /// Nothing in this class sets it, so it holds only what outside code assigns.
        /// </summary>
        public string ModifyReason
        {
            get { return this._modifyReason; }
            set
            {
                this._modifyReason = value;
                OnPropertyChanged("ModifyReason");
            }
        }

        /// <summary>
        /// Lists only attributed properties whose displayed values differ. Each is looked up on the
        /// edited order first, then on its OrderLoan (the row's OrderRate is the loan's RepoRate);
        /// a property found on neither, or whose type differs, is skipped.
        /// </summary>
        private void GenerateModifyContentTable(QueryOrder oldData, PledgeRepoOrder newData)
        {
            string TradingElement = "交易要素";
            string OldData = "修改前";
            string NewData = "修改后";
            // The notification fires once here, while the table is still empty. The Chinese header
            // strings act as both column names and row keys.
            this.ModifyContentTable = new DataTable();
            this.ModifyContentTable.Columns.Add(TradingElement);
            this.ModifyContentTable.Columns.Add(OldData);
            this.ModifyContentTable.Columns.Add(NewData);

            // Row order follows GetProperties, and .NET does not guarantee that order.
            foreach (PropertyInfo pItem in oldData.GetType().GetProperties())
            {
                FieldDisplayAttribute fdAtt = pItem.GetCustomAttribute<FieldDisplayAttribute>();
                if (fdAtt != null)
                {
                    object oldValue = pItem.GetValue(oldData);
                    object newValue = null;
                    // The match needs both the same name and the same type. For example, an int
                    // property on the old order and a decimal one with the same name do not match,
                    // so the lookup falls through to OrderLoan.
                    PropertyInfo pInfo = newData.GetType().GetProperty(pItem.Name, pItem.PropertyType);
                    if (pInfo != null)
                    {
                        newValue = pInfo.GetValue(newData);
                    }
                    else
                    {
                        // newData.OrderLoan is dereferenced here, so it must be non-null whenever
                        // a property is missing from the order itself. OrderRate is the only
                        // renamed property.
                        pInfo = newData.OrderLoan.GetType().GetProperty(pItem.Name == nameof(QueryOrder.OrderRate) ? nameof(PledgeRepoInfo.RepoRate) : pItem.Name, pItem.PropertyType);
                        if (pInfo != null)
                        {
                            newValue = pInfo.GetValue(newData.OrderLoan);
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // Null and empty strings both become "--", so a change from null to "" counts
                    // as no change. Equals compares boxed values, so the types must match as well:
                    // 5 equals 5, but "--" never equals 0.
                    oldValue = ((oldValue != null && !oldValue.Equals(string.Empty)) ? oldValue : "--");
                    newValue = ((newValue != null && !newValue.Equals(string.Empty)) ? newValue : "--");

                    if (!oldValue.Equals(newValue))
                    {
                        // Plain ToString is the fallback when no dictionary or format method
                        // applies.
                        string oldDValue = oldValue.ToString();
                        string newDValue = newValue.ToString();

                        // ConvertDictName must name a static property on BizDict; otherwise
                        // GetProperty returns null and the GetValue call throws.
                        if (!string.IsNullOrWhiteSpace(fdAtt.ConvertDictName))
                        {
                            //转化为字典值
                            object dict = (typeof(BizDict)).GetProperty(fdAtt.ConvertDictName).GetValue(null);
                            if (dict is Dictionary<int, string>)
                            {
                                // Only int values are looked up. The "--" placeholder is a string,
                                // so it stays "--". On a missed key, TryGetValue sets the out
                                // value to null, which leaves the cell blank.
                                if (oldValue is int)
                                {
                                    (dict as Dictionary<int, string>).TryGetValue(((int)oldValue), out oldDValue);
                                }
                                else
                                {
                                    oldDValue = oldValue.ToString();
                                }
                                if (newValue is int)
                                {
                                    (dict as Dictionary<int, string>).TryGetValue(((int)newValue), out newDValue);
                                }
                                else
                                {
                                    newDValue = newValue.ToString();
                                }
                            }
                            else if (dict is Dictionary<string, string>)
                            {
                                // String values, including the "--" placeholder, are looked up. A
                                // missing key gives null unless the dictionary contains that key.
                                if (oldValue is string)
                                {
                                    (dict as Dictionary<string, string>).TryGetValue(oldValue.ToString(), out oldDValue);
                                }
                                else
                                {
                                    oldDValue = oldValue.ToString();
                                }
                                if (newValue is string)
                                {
                                    (dict as Dictionary<string, string>).TryGetValue(newValue.ToString(), out newDValue);
                                }
                                else
                                {
                                    newDValue = newValue.ToString();
                                }
                            }
                        }
                        // Formatting runs after the dictionary step and overwrites its result. It
                        // receives the raw values, placeholder included. If the named method is
                        // not found, mInfo is null and both cells become null.
                        if (!string.IsNullOrWhiteSpace(fdAtt.NumberConvertMethod))
                        {
                            //格式化显示方式
                            MethodInfo mInfo = (typeof(ObjectExtensions)).GetMethod(fdAtt.NumberConvertMethod);
                            oldDValue = mInfo?.Invoke(null, new object[] { oldValue }).ToString();
                            newDValue = mInfo?.Invoke(null, new object[] { newValue }).ToString();
                        }

                        // A row is only reached when the values differed, so unchanged elements
                        // never appear.
                        DataRow row = this.ModifyContentTable.NewRow();
                        row[TradingElement] = fdAtt.FieldDisplay;
                        row[OldData] = oldDValue;
                        row[NewData] = newDValue;
                        this.ModifyContentTable.Rows.Add(row);
                    }
                }
            }
        }

    }
}
