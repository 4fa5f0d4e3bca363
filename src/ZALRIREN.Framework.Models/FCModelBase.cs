/*
 * Adds optional validate-on-change to the error-tracking model base, and supplies extension
 * methods that run data-annotation validation and copy the failures into a model's error store.
 * When an FCModelBase raises PropertyChanged and the flag is on, a handler runs for just that
 * property: either a caller-supplied one or ValidateProps. ValidateProps and ValidateObj both
 * evaluate every attribute on the object, then report the model as valid only if its error store
 * is empty afterwards.
 */
using System;
using System.Collections.Generic; 
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace ZALRIREN.Framework.Models
{
    public class FCModelBase : ErrorModelBase
    {
        /// <summary>
        /// This is off by default, and only ModifyValidateAfterPropertyChanged turns it on.
        /// </summary>
        private bool ValidateAfterPropertyChanged { get; set; }

        public FCModelBase()
        {
            // Removing the handler before adding it keeps it attached exactly once.
            this.PropertyChanged -= AfterPropertyChanged;
            this.PropertyChanged += AfterPropertyChanged;
        }

        /// <summary>
        /// 属性更改后的自定义验证事件，处理部件输入属性的范围验证内容
        /// </summary>
        public event Action<object, List<string>> AfterPropertyChangedValidateAction;


        private void AfterPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.ValidateAfterPropertyChanged)
            {
                // A custom handler replaces the default check rather than running alongside it.
                if (this.AfterPropertyChangedValidateAction != null)
                {
                    this.AfterPropertyChangedValidateAction(this, new List<string>() { e.PropertyName });
                }
                else
                {
                    this.ValidateProps(new List<string>() { e.PropertyName });
                }
            }
        }

        /// <summary>
        /// 是否修改属性后启用验证
        /// </summary>
        /// <param name="validateAfterPropertyChanged">if set to <c>true</c> [validate after property changed].</param>
        public void ModifyValidateAfterPropertyChanged(bool validateAfterPropertyChanged)
        {
            this.ValidateAfterPropertyChanged = validateAfterPropertyChanged;
        }

        ~FCModelBase()
        {
            this.PropertyChanged -= AfterPropertyChanged;
        }
    }




    /// <summary>
    /// 验证帮助类
    /// </summary>

    public static class ValidateHelper
    {    
        /// <summary>
        /// 验证属性值
        /// </summary>
        /// <param name="item">当前对象</param>
        /// <param name="propNames">验证的属性列表</param> 
        /// <param name="action">验证委托</param> 
        /// <returns></returns>
        public static bool ValidateProps<T>(this T item, IEnumerable<string> propNames, Action<T> action = null)
            where T : ErrorModelBase
        {
            // Only the listed properties lose their stale errors. When no names are given, nothing
            // is cleared first.
            if (propNames != null && propNames.Any())
            {
                foreach (string p in propNames)
                {
                    if (item.ErrorInfos.ContainsKey(p))
                    {
                        item.RemoveError(p, null);
                    }
                }
            }
             
            List<ValidationResult> results = new List<ValidationResult>();
            var validator = true;
            // The last argument makes every attribute run, not only required ones, so all
            // properties are checked even when a single name is asked for.
            if (!Validator.TryValidateObject(item, new ValidationContext(item, null, null), results, true))
            {
                if (propNames != null && propNames.Any())
                {
                    // A failure is kept only when its first member name is in the list. For
                    // example, with only Amount asked for, a failure on Name is dropped.
                    results = results.Where(p => propNames.Contains(p.MemberNames.FirstOrDefault())).ToList();
                }
                foreach (ValidationResult r in results)
                {
                    item.AddError(r.MemberNames.FirstOrDefault(), r.ErrorMessage, false);
                }
            } 
             
            if (action != null)
            {
                action(item);
            }

            // The answer looks at the whole error store, so an older error still left on another
            // property makes this return false.
            if (item.ErrorInfos == null || item.ErrorInfos.Count==0)
            {
                validator = true;
            }
            else
            {
                validator = false;
            } 
              return validator;
        }
         
        public static bool ValidateObj<T>(this T item, Action<T> action = null)
            where T:ErrorModelBase
        {
            // Everything is cleared first, so the result reflects this run plus whatever the
            // action adds.
            item.ClearError();
            List<ValidationResult> results = new List<ValidationResult>();
            var validator = true;
            if (!Validator.TryValidateObject(item, new ValidationContext(item, null, null), results, true))
            {
                foreach (ValidationResult r in results)
                { 
                    item.AddError(r.MemberNames.FirstOrDefault(), r.ErrorMessage, false);
                }
            } 
            if (action != null)
            {
                action(item);
            }

            if (item.ErrorInfos == null || item.ErrorInfos.Count == 0)
            {
                validator = true;
            }
            else
            {
                validator = false;
            }
            return validator;
        }
    }
}
