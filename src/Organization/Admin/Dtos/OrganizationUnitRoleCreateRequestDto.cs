using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 组织关联角色请求对象
    /// </summary>
    public class OrganizationUnitRoleCreateRequestDto
    {
        /// <summary>
        /// 组织唯一标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid Id { get; set; }

        /// <summary>
        /// 角色标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<Guid> RoleIds { get; set; }
    }
}
