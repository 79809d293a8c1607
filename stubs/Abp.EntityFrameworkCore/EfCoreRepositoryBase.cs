// Stand-in for ABP's EF Core integration (Abp.EntityFrameworkCore), which is not served here:
// a repository over the DbContext of the current unit of work.
using Abp.Domain.Entities;
using Abp.Domain.Repositories;
using Abp.EntityFrameworkCore.Uow;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using System.Threading.Tasks;

namespace Abp.EntityFrameworkCore.Repositories
{
    public class EfCoreRepositoryBase<TEntity, TPrimaryKey> : AbpRepositoryBase<TEntity, TPrimaryKey>
        where TEntity : class, IEntity<TPrimaryKey>
    {
        protected virtual DbSet<TEntity> Table =>
            ((EfCoreUnitOfWork)UnitOfWorkManager.Current).GetOrCreateDbContext().Set<TEntity>();

        public override IQueryable<TEntity> GetAll()
        {
            return Table;
        }

        public override Task<IQueryable<TEntity>> GetAllAsync()
        {
            return Task.FromResult(GetAll());
        }

        public override TEntity Insert(TEntity entity)
        {
            return Table.Add(entity).Entity;
        }

        public override TEntity Update(TEntity entity)
        {
            return Table.Update(entity).Entity;
        }

        public override void Delete(TEntity entity)
        {
            Table.Remove(entity);
        }

        public override void Delete(TPrimaryKey id)
        {
            var entity = FirstOrDefault(id);
            if (entity != null)
                Delete(entity);
        }
    }
}
