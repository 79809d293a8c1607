/*
 * Exposes read-only IMgConf entries as a list, a string-keyed dictionary, single lookup by key,
 * and lists per node.
 */
using System.Collections.Generic;
using Saas.InnerData;

namespace Saas.Runtime.Session.InnerData {
    public interface IMgProcessConf {
        public IReadOnlyList<IMgConf> Configurations { get; }

        IReadOnlyDictionary<string, IMgConf> MgConfs { get; }
        public IMgConf GetConf(string key);
        public IReadOnlyList<IMgConf> GetNodeConf(string node);
    }
}
