using System.ComponentModel.DataAnnotations;
using Volo.Abp.ObjectExtending;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 创建或更新组织基础信息
    /// </summary>
    public abstract class OrganizationUnitCreateOrUpdateDtoBase : ExtensibleObject
    {
        /// <summary>
        /// 显示名称
        /// </summary>
        [Required]
        [StringLength(128)] 
        public string DisplayName { get; set; }
    }
}
