/*
 * Stores validation messages per property name and exposes them through INotifyDataErrorInfo so
 * bound views can show them. AddError and RemoveError change the ErrorInfos dictionary and raise
 * ErrorsChanged for the property they touched. ClearError removes every key through RemoveError,
 * so each property gets its own notification. With these methods a key is kept only while its list
 * holds a message, which lets HasErrors rely on the key count alone.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 带错误处理的模型基类
    /// </summary>
    public abstract class ErrorModelBase : ModelBase, INotifyDataErrorInfo, IErrorInfo
    {
        #region Internal

        /// <summary>
        /// 错误集合
        /// </summary>
        [JsonIgnore]
        [Browsable(false)]
        public Dictionary<string, List<string>> ErrorInfos { get; private set; } = new Dictionary<string, List<string>>();

        /// <summary>
        /// 构造
        /// </summary>
        protected ErrorModelBase()
        {
        }

        #endregion

        #region INotifyDataErrorInfo 成员

        /// <summary>
        /// 错误变化
        /// </summary>
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// 获取指定属性的错误（需要UI绑定错误提示时调用）。
        /// 若传入 null 或空字符串，或该属性没有错误，则返回空集合。
        /// </summary>
        public IEnumerable GetErrors(string propertyName)
        {
            // A property with no entry yields a new empty list. Otherwise the stored list itself
            // is returned, so later changes to it show through to the caller.
            if (string.IsNullOrEmpty(propertyName) || !ErrorInfos.ContainsKey(propertyName))
            {
                return new List<string>(); // 返回一个空集合
            }
            else
            {
                return ErrorInfos[propertyName];
            }
        }

        /// <summary>
        /// 是否有错误。（需要UI绑定错误提示时调用）。
        /// </summary>
        public bool HasErrors
        {
            get
            {
                // Counts keys, not messages. This is correct because RemoveError drops a key once
                // its list is empty.
                return ErrorInfos.Count > 0;
            }
        }

        /// <summary>
        /// 添加错误信息
        /// </summary>
        /// <param name="propertyName">字段名</param>
        /// <param name="error">错误信息</param>
        /// <param name="isWarning">是否为警告信息（异常走false，警告走true)</param>
        public void AddError(string propertyName, string error, bool isWarning)
        {
            // A null propertyName makes the dictionary throw ArgumentNullException here.
            if (!ErrorInfos.ContainsKey(propertyName))
            {
                ErrorInfos[propertyName] = new List<string>();
            }

            // A repeated message is ignored and raises no event. Errors go to the front and
            // warnings to the back, so adding error A, then warning W, then error B gives [B, A,
            // W].
            if (!ErrorInfos[propertyName].Contains(error))
            {
                if (isWarning)
                {
                    ErrorInfos[propertyName].Add(error); //警告追加到后面
                }
                else
                {
                    ErrorInfos[propertyName].Insert(0, error); //异常插入到最前面
                }

                this.RaiseErrorsChanged(propertyName);
            }
        }

        /// <summary>
        /// 清除错误信息
        /// <param name="propertyName">字段名</param>
        /// <param name="error">错误信息。若为null或空字符串时清除指定propertyName下所有错误。</param>
        /// </summary>
        public void RemoveError(string propertyName, string error)
        {
            if (ErrorInfos.ContainsKey(propertyName))
            {
                // A null or empty error clears the whole property and notifies without looking at
                // the list.
                if (string.IsNullOrEmpty(error)) //若为空字符串 则表示移除指定propertyName下所有错误
                {
                    ErrorInfos.Remove(propertyName);
                    this.RaiseErrorsChanged(propertyName);

                    return;
                }

                if (ErrorInfos[propertyName].Contains(error))
                {
                    ErrorInfos[propertyName].Remove(error);
                    // Dropping the empty entry keeps HasErrors false once no messages remain. An
                    // unknown property or message changes nothing and raises no event.
                    if (ErrorInfos[propertyName].Count == 0) // 若该属性已经没有错误，则移除该属性
                    {
                        ErrorInfos.Remove(propertyName);
                    }
                    this.RaiseErrorsChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// 清除所有错误信息
        /// </summary>
        public void ClearError()
        {
            if (this.ErrorInfos == null)
            {
                return;
            }

            // Keys are copied first because RemoveError deletes entries, and changing the
            // dictionary while enumerating its Keys would throw.
            string[] key = new string[this.ErrorInfos.Count];
            this.ErrorInfos.Keys.CopyTo(key, 0);
            foreach (var name in key)
            {
                this.RemoveError(name, null);
            }
        }

        /// <summary>
        /// 触发错误变化
        /// </summary>
        /// <param name="propertyName"></param>
        public void RaiseErrorsChanged(string propertyName)
        {
            if (ErrorsChanged != null)
            {
                ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
