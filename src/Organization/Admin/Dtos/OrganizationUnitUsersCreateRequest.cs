using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 组织关联用户请求对象
    /// </summary>
    public class OrganizationUnitUsersCreateRequest
    {
        /// <summary>
        /// 组织唯一标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public Guid Id { get; set; }

        /// <summary>
        /// 用户标识
        /// </summary>
        [Required(ErrorMessage = "{0}不能为空。")]
        public List<Guid> UserIds { get; set; }
    }
}
