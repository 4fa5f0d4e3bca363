namespace ZALRIREN.Framework.Models
{
    /// <summary>
    /// 基础内存实体类
    /// </summary>
    public abstract class AbstractBaseCacheModel : IBaseCacheModel
    {
        /// <summary>
        /// 实现IBaseCacheModel的Key属性，所有内存实体的Key属性都使用该函数来自动生成
        /// </summary>
        public abstract string Key { get; }

        /// <summary>
        /// 接收MsgBroker传来的PublishTopic类的Data数据
        /// </summary>
        /// <param name="newData">传来需要实体更新的数据</param>
        /// <param name="topicName">正正向订阅的频道名称</param>
        /// <returns>表示是否已修改</returns>
        public virtual bool ThrowData(IBaseCacheModel newData,string topicName)
        {
            // The default does nothing and reports that nothing changed; subclasses override this
            // to apply updates.
            return false;
        }
    }
}
