/*
 * Update input for an organization: DisplayName is required and at most 128 characters, the same
 * limits as the create base, and ExtensibleObject lets extra properties travel with it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Volo.Abp.ObjectExtending;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 更新组织传入信息
    /// </summary>
    [Serializable]
    public class OrganizationUnitUpdateDto : ExtensibleObject
    {
        [Required]
        [StringLength(128)]
        public string DisplayName { get; set; }
    }
}
