/*
 * Contract for a combined entry point to internal data: a tenant's process configuration, single
 * bill entries by type or name, and the whole bill cache keyed by type or by name.
 */
using Abp.Dependency;
using Saas.InnerData.BillInformation.Service.Domain;
using Saas.InnerData.ProcessConfiguration.Services.Domain;
using System.Collections.Generic;

namespace Saas.Runtime.Session.InnerData
{
    /// <summary>
    /// 内部数据处理
    /// </summary>
    public interface IInnerDataSingle
    {
        IMgProcessConf ProcessConfOfTenant(int tenantId);
        Saas.InnerData.IBillInfo GetBillInfoByBillType(string billType);
        Saas.InnerData.IBillInfo GetBillInfoByBillName(string billName);
        IReadOnlyDictionary<string, Saas.InnerData.IBillInfo> Type_billTableInfos { get; }
        IReadOnlyDictionary<string, Saas.InnerData.IBillInfo> Name_billTableInfos { get; }
    }

}
