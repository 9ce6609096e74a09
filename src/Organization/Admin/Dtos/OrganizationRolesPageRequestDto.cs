using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Application.Dtos;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 组织所属角色查询参数
    /// </summary>

    public class OrganizationRolesPageRequestDto : PagedAndSortedResultRequestDto
    {
        /// <summary>
        /// 组织唯一标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid Id { get; set; }
    }
}
