using System;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 可序列化的接口
    /// </summary>
    public interface ISerializable
    {
        /// <summary>
        /// 序号
        /// </summary>
        Int32? SerialNo
        {
            // Null until assigned. This name also exists as
            // System.Runtime.Serialization.ISerializable, so importing both namespaces makes the
            // bare name ambiguous.
            get;
            set;
        }
    }
}
