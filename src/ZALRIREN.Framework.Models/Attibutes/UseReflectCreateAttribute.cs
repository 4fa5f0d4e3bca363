/*
 * Attribute that carries only one boolean flag, set by its constructor and read-only afterwards.
 */
using System;

namespace ZALRIREN.Framework.Models.Attibutes
{
    /// <summary>
    /// 弃用，请使用ValidationAttribute实现
    /// </summary>
    public class UseReflectCreateAttribute : Attribute
    {
        public bool UseReflectCreate { get; private set; }

        public UseReflectCreateAttribute(bool useReflectCreate)
        {
            this.UseReflectCreate = useReflectCreate;
        }
    }
}
