/*
 * Stores the inherited bill fields as an entity with an int key; a key of zero or less means not
 * yet saved.
 */
using Abp.Domain.Entities;
using Saas.InnerData;

namespace Mirero.SaasCore.BillInformations
{
    /// <summary>
    /// Bill table metadata row.
    /// </summary>
    public class MgfBillTableInfoEntity : MgfBillTableInfoDo, IEntity<int>, IBillInfo
    {
        public virtual bool IsTransient()
        {
            return Id <= 0;
        }
    }
}
