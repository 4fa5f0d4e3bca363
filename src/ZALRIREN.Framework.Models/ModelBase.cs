/*
 * Gives bindable models change notification. SetProperty writes a backing field and raises
 * PropertyChanged under the calling property's name, skipping both when the value is unchanged.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 视图模型基类
    /// </summary>
    public abstract class ModelBase : INotifyPropertyChanged
    {
        #region SetProperty

        /// <summary>
        /// 属性变化前委托
        /// </summary>
        [field: NonSerialized]
        public Action<string> BeforePropertyChanged;

        /// <summary>
        /// 设置属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="prop"></param>
        /// <param name="value"></param>
        /// <param name="callerName"></param>
        protected void SetProperty<T>(ref T prop, T value, [CallerMemberName] string callerName = null)
        {
            // Uses EqualityComparer<T>.Default, so a class without an Equals override is compared
            // by reference, and a new instance with equal content still counts as a change.
            // Setting 5 over 5 returns here with no event.
            if (EqualityComparer<T>.Default.Equals(prop, value))
            {
                return;
            }

            prop = value;
            OnPropertyChanged(callerName);
        }

        #endregion        

        #region INotifyPropertyChanged

        /// <summary>
        /// 属性变化事件
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 属性变化调用
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null check avoids raising the event when nobody has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
