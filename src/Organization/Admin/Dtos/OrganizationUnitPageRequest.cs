using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 查询组织集合查询参数
    /// </summary>
    public class OrganizationUnitPageRequest : PagedAndSortedResultRequestDto
    {
        /// <summary>
        /// 查询
        /// </summary>
        public string Filter { get; set; }
    }
}
