/*
 * String pieces for building configuration keys, where _ is the dot separator; for example, Group
 * + _ + Bill gives "Group.Bill". Keys built this way can be selected by prefix with
 * MgConfOfTenantService.GetNodeConf.
 */
using System;

namespace Saas.InnerData.ProcessConfiguration
{
    public class ProConfBase
    {
        public const String Group = "Group";
        public const String _ = ".";
        public const String Bill = "Bill";

        public const String Created = "Created";
        public const String Saved = "Saved";

        public const String Audited = "Audited";
        public const String UnAudited = "UnAudited";

        public const String Deleted = "Deleted";
        public const String Module = "Module";

        public const String Entity = "Entity";
        public const String AutoPullWithApprover = "AutoPullWithApprover";
    }
}
