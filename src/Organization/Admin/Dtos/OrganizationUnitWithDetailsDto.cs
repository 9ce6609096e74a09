using System;
using System.Collections.Generic;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 组织单元
    /// </summary>
    public class OrganizationUnitWithDetailsDto : ExtensibleFullAuditedEntityDto<Guid>
    {
        /// <summary>
        /// 父节点标识
        /// </summary>
        public Guid? ParentId { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 角色集合
        /// </summary>
        public List<IdentityRoleDto> Roles { get; set; }
    }
}
