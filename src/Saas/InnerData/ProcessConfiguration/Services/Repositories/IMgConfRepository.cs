/*
 * Async contract for the configuration table: load every row, read one row by key, or set one
 * key's value.
 */
using Saas.InnerData.ProcessConfiguration.Services.Share;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Saas.InnerData.ProcessConfiguration.Services.Repositories
{
    public interface IMgConfRepository
    {
        Task<List<IMgfConfiguration>> GetAllListAsync();

        Task<IMgfConfiguration> GetByKey(string key);
        Task<IMgfConfiguration> UpdateValueByKey(string key, string content);
    }
}
