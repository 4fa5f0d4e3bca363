/*
 * Defines an attribute for enum fields that records a name, a function id, a service name, group,
 * version and service type. Each of these is fixed by the constructor, since the setters are
 * private.
 */
using System;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 服务功能特性类
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumServiceFunctionAttribute : Attribute
    {
        /// <summary>
        /// 功能点名称
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// 功能点编号，用于呼至微服务
        /// </summary>
        public string FunctionId { get; private set; }

        /// <summary>
        /// 对应的WEB请求地址
        /// </summary>
        public string Group { get; private set; }

        /// <summary>
        /// 对应的WEB请求地址
        /// </summary>
        public string Service { get; private set; }

        /// <summary>
        /// 对应的WEB请求地址
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// 对应的WEB请求地址
        /// </summary>
        public ServiceTypes ServiceType { get; private set; }

        /// <summary>
        /// 初始化
        /// </summary>
        public EnumServiceFunctionAttribute(string name, string functionId, string service, string group = "g", string version = "v",ServiceTypes serviceType=ServiceTypes.Http)
        {
            // group and version default to "g" and "v", and serviceType to ServiceTypes.Http, so a
            // member tagged with only name, functionId and service gets those values.
            Name = name;
            FunctionId = functionId;
            Service = service;
            Group = group;
            Version = version;
            ServiceType = serviceType;
        }
    }
}
