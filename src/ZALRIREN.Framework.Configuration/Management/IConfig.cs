namespace ZALRIREN.Framework.Configuration.Management
{
    /// <summary>
    ///     用来抽象各种配置
    /// 所有的配置类都应该实现该接口 用来生成不用的配置生成对象
    /// </summary>
    public interface IConfig
    {
    }
}
