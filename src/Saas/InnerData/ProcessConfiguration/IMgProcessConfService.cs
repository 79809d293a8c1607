/*
 * Contract exposing a process configuration object through one read-only property.
 */
using Saas.Runtime.Session.InnerData;

namespace Saas.InnerData.ProcessConfiguration
{
    public interface IMgProcessConfService
    {
        /// <summary>
        /// 流程配置实例
        /// </summary>
        IMgProcessConf ProcessConf { get; }
    }
}
