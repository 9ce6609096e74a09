// Stand-in for the unserved ABP packages Volo.Abp.Ddd.Application.Contracts and Volo.Abp.ObjectExtending:
// the module, the application service marker and the DTO bases that this project uses.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectExtending;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationContractsModule : AbpModule
    {
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService : ITransientDependency
    {
    }
}

namespace Volo.Abp.Application.Dtos
{
    public class PagedAndSortedResultRequestDto
    {
        public int SkipCount { get; set; }

        public int MaxResultCount { get; set; } = 10;

        public string Sorting { get; set; }
    }

    public class PagedResultDto<T>
    {
        public long TotalCount { get; set; }

        public List<T> Items { get; set; }
    }

    public class ExtensibleFullAuditedEntityDto<TKey> : ExtensibleObject
    {
        public TKey Id { get; set; }
    }
}

namespace Volo.Abp.ObjectExtending
{
    public class ExtensibleObject
    {
    }
}
