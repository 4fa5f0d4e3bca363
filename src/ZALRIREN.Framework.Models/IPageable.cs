namespace ZALRIREN.Framework.Models
{
	/// <summary>
	/// 分页属性接口
	/// </summary>
	public interface IPageable
	{
        /// <summary>
        /// 页码
        /// </summary>
        int? PageNo
        {
            // Both values are nullable, so an unset page is null, not 0, and readers must check
            // HasValue first.
            get;
			set;
        }

		/// <summary>
		/// 每页数量
		/// </summary>
		int? PageSize
		{
			get;
			set;
		}
	}
}
