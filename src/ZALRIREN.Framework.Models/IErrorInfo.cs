/*
 * Internal interface that exposes a read-only map from string keys to lists of messages.
 */
using System.Collections.Generic;

namespace ZALRIREN.Framework.Models
{
	/// <summary>
	/// 错误信息接口
	/// </summary>
	internal interface IErrorInfo
	{
		Dictionary<string, List<string>> ErrorInfos
		{
			get;
		}
	}
}
