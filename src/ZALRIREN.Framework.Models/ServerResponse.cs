using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// Base reply. error_no 0 means success, so callers test it before reading result.
    /// </summary>
    public class ServerResponse
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string error_code { get; set; }
        /// <summary>
        /// 错误号 0正确
        /// </summary>
        public int error_no { get; set; }
        /// <summary>
        /// 错误信息
        /// </summary>
        public string error_info { get; set; }
    }

    /// <summary>
    /// List reply. position_str carries the paging cursor, if any.
    /// </summary>
    public class ServerResponse<T> : ServerResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        public List<T> result { get; set; }
        /// <summary>
        /// 分页位置
        /// </summary>
        public string position_str { get; set; }
    }

    /// <summary>
    /// 含分页服务端返回
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ServerResponseWithPage<T> : ServerResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        public Result<T> result { get; set; }
    }

    /// <summary>
    /// Page payload. total counts all matching rows, not just those in rows.
    /// </summary>
    public class Result<T>
    {
        /// <summary>
        /// 行数据
        /// </summary>
        public List<T> rows { get; set; }
        /// <summary>
        /// 总行数
        /// </summary>
        public int total { get; set; }
        /// <summary>
        /// 分页位置
        /// </summary>
        public string position_str { get; set; }
    }

    /// <summary>
    /// Reply that carries one object, not a list.
    /// </summary>
    public class ServerResponseSingleData<T> : ServerResponse
    {
        /// <summary>
        /// 结果
        /// </summary>
        public T result { get; set; }
    }
}
