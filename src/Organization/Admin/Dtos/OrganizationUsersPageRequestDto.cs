using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 组织下用户查询对象
    /// </summary>
    public class OrganizationUsersPageRequestDto : GetIdentityUsersInput
    {
        /// <summary>
        /// 组织唯一标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid Id { get; set; }
    }
}
