using System;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 创建组织接口传递信息
    /// </summary>
    public class OrganizationUnitCreateDto : OrganizationUnitCreateOrUpdateDtoBase
    {
        /// <summary>
        /// 父节点标识
        /// </summary>
        public Guid? ParentId { get; set; }
    }
}
