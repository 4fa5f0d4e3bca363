/*
 * Helpers that wrap each item of a sequence in a BoolComposite holding the item and a Mark flag,
 * collected into an ObservableCollection. A further helper later resets every Mark at once. Each
 * Mark assignment goes through the property setter, so listeners get one change notice per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ZALRIREN.Framework.Models.CommonModel
{
    /// <summary>
    /// BoolComposite的扩展类，提供处理BoolComposite的相关方法
    /// </summary>
    public static class BoolCompositeEx
    {
        /// <summary>
        /// 重置BoolComposite列表的Mark属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">需要重置的BoolComposite列表</param>
        /// <param name="resetValue">重置的目标值，默认false</param>
        public static void ResetMark<T>(ICollection<BoolComposite<T>> source, bool resetValue = false)
        {
            // A null list is ignored rather than enumerated.
            if (source != null)
            {
                foreach (BoolComposite<T> item in source)
                {
                    item.Mark = resetValue;
                }
            }
        }

        /// <summary>
        /// 快速创建ObservableCollection&lt;BoolComposite>带Mark过滤的集合列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">源数据</param>
        /// <param name="markPredicate">Mark的谓词，用来过滤Mark值</param>
        /// <returns></returns>
        public static ObservableCollection<BoolComposite<T>> Create<T>(IEnumerable<T> source,
            Predicate<T> markPredicate = null)
        {
            var toReturn = new ObservableCollection<BoolComposite<T>>();
            if (source != null)
            {
                foreach (T item in source)
                {
                    // Mark is true only when a predicate is given and returns true for the item,
                    // so without one every item starts unmarked. A null source gives an empty
                    // collection.
                    toReturn.Add(new BoolComposite<T>
                    {
                        Entity = item,
                        Mark = markPredicate != null && markPredicate(item),
                    });
                }
            }
            return toReturn;
        }

        /// <summary>
        /// 快速创建ObservableCollection&lt;BoolComposite>带Mark值的集合列表
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source">源数据</param> 
        /// <param name="isMark">Mark值</param>
        public static ObservableCollection<BoolComposite<T>> Create<T>(IEnumerable<T> source,bool isMark)
        {
            var toReturn = new ObservableCollection<BoolComposite<T>>();
             
            // This overload enumerates source directly, so source must not be null. Passing a bool
            // such as true selects it over the predicate overload, while Create(list) or
            // Create(list, null) selects the predicate one.
            foreach (T item in source)
            {
                toReturn.Add(new BoolComposite<T>
                {
                    Entity = item,
                    Mark = isMark, 
                });
            } 
            return toReturn;
        }
    }
}
