/*
 * Extends the commit view model for order changes with a before/after table of trade elements and
 * a modify reason. At construction it compares the existing QueryOrder with the edited BondOrder
 * by reflection. Each QueryOrder property marked with FieldDisplayAttribute is matched by name and
 * type on the BondOrder, or else on its BondInfo. Each pair that differs becomes a row with the
 * display name and both values, translated through a BizDict dictionary or formatted by an
 * ObjectExtensions method when the attribute names one.
 */
using ZALRIREN.Framework.BaseControls;
using ZALRIREN.Framework.FCClientInfrastructure.Utility;
using ZALRIREN.Framework.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace ZALRIREN.Framework.Components
{
    /// <summary>
    /// 修改交易要素提交信息模型
    /// </summary>
    public class ModifyCommitInfoViewModel : CommitInfoViewModel
    {
        private DataTable _modifyContentTable;
        private string _modifyReason;

        public ModifyCommitInfoViewModel(QueryOrder queryOrder, BondOrder order, ZalrirenDialog dialog)
            : base(order, dialog)
        {
            // The base constructor has already run. The table is built once here and is not
            // rebuilt if the order changes later.
            GenerateModifyContentTable(queryOrder, order);
        }

        /// <summary>
        /// 要修改的交易要素内容
        /// </summary>
        public DataTable ModifyContentTable
        {
            get { return _modifyContentTable; }
            // Notifies on every assignment. GenerateModifyContentTable assigns the empty table
            // first, so the rows it adds afterwards go into the same instance without a further
            // notification.
            set
            {
                _modifyContentTable = value;
                this.OnPropertyChanged("ModifyContentTable");
            }
        }

        public string ModifyReason
        {
            get
            {
                return _modifyReason;
            }
            set
            {
                _modifyReason = value;
                this.OnPropertyChanged("ModifyReason");
            }
        }



        /// <summary>
        /// 生成修改内容的表格
        /// </summary>
        /// <param name="oldData"></param>
        /// <param name="newData"></param>
        private void GenerateModifyContentTable(QueryOrder oldData, BondOrder newData)
        {
            string transactionElement = "交易要素";
            string oldValue = "修改前";
            string newValue = "修改后";
            ModifyContentTable = new DataTable();
            ModifyContentTable.Columns.Add(transactionElement);
            ModifyContentTable.Columns.Add(oldValue);
            ModifyContentTable.Columns.Add(newValue);
            PropertyInfo[] properties = oldData.GetType().GetProperties();

            foreach (var item in properties)
            {
                FieldDisplayAttribute attr = item.GetCustomAttribute<FieldDisplayAttribute>();
                if (attr != null)
                {
                    object oldV = item.GetValue(oldData);
                    object newV = null;

                    // The lookup needs both the name and the type to match. A same-named property
                    // of a different type on BondOrder is skipped and BondInfo is tried instead;
                    // if neither matches, the new value stays null.
                    PropertyInfo info = newData.GetType().GetProperty(item.Name, item.PropertyType);
                    if (info != null)
                    {
                        newV = info.GetValue(newData);
                    }
                    else
                    {
                        info = newData.BondInfo.GetType().GetProperty(item.Name, item.PropertyType);
                        if (info != null)
                        {
                            newV = info.GetValue(newData.BondInfo);
                        }
                    }
                    // Null or empty values become "--", so a field missing on both sides compares
                    // equal and produces no row.
                    oldV = oldV == null || oldV.Equals(string.Empty) ? "--" : oldV;
                    newV = newV == null || newV.Equals(string.Empty) ? "--" : newV;


                    // Equals on the boxed values decides whether a row is added: int 1 against int
                    // 2 differs, while two equal decimals do not.
                    if (!oldV.Equals(newV))
                    {
                        string oldContent = oldV.ToString();
                        string newContent = newV.ToString();
                        //只有字典转换和数值格式化转换是互斥关系，所以只需实现一种即可
                        if (!string.IsNullOrWhiteSpace(attr.ConvertDictName))
                        {
                            // The attribute names a static property on BizDict, which is read with
                            // a null target. Its value is then tested as an int-keyed or a
                            // string-keyed dictionary.
                            object dict = typeof(BizDict).GetProperty(attr.ConvertDictName).GetValue(null);
                            if (dict is Dictionary<int, string>)
                            {
                                var tempDict = dict as Dictionary<int, string>;

                                if (oldV is int)
                                {
                                    int key = (int)oldV;
                                    // TryGetValue sets its out value to null when the key is
                                    // absent, so an unmapped code leaves oldContent null instead
                                    // of the raw number.
                                    tempDict.TryGetValue(key, out oldContent);
                                }
                                else
                                {
                                    oldContent = oldV.ToString();
                                }

                                if (newV is int)
                                {
                                    int key = (int)newV;
                                    tempDict.TryGetValue(key, out newContent);
                                }
                                else
                                {
                                    newContent = newV.ToString();
                                }

                            }
                            else if (dict is Dictionary<string, string>)
                            {
                                var tempDict = dict as Dictionary<string, string>;
                                // Because "--" is a string, a missing value is also looked up
                                // here, and it becomes null unless the dictionary has a "--" key.
                                if (oldV is string)
                                {
                                    string key = oldV as string;
                                    tempDict.TryGetValue(key, out oldContent);
                                }

                                if (newV is string)
                                {
                                    string key = newV as string;
                                    tempDict.TryGetValue(key, out newContent);
                                }
                            }
                        }

                        if (!string.IsNullOrWhiteSpace(attr.NumberConvertMethod))
                        {
                            // The method is found by name on ObjectExtensions and invoked
                            // statically with the raw value, which may be the "--" placeholder.
                            // Its result replaces any text set above.
                            var method = typeof(ObjectExtensions).GetMethod(attr.NumberConvertMethod);
                            oldContent = method?.Invoke(null, new object[] { oldV }).ToString();
                            newContent = method?.Invoke(null, new object[] { newV }).ToString();
                        }

                        var row = ModifyContentTable.NewRow();
                        // Each row holds the field's display name, then the old and new text in
                        // the three columns created above.
                        row[transactionElement] = attr.FieldDisplay;
                        row[oldValue] = oldContent;
                        row[newValue] = newContent;
                        ModifyContentTable.Rows.Add(row);
                    }
                }

            }

        }
    }
}
