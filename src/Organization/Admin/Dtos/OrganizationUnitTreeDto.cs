using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 组织单元树型结构
    /// </summary>
    public class OrganizationUnitTreeDto
    {
        /// <summary>
        /// 唯一标识
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// 显示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// 父节点标识
        /// </summary>
        public Guid? ParentId { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 子节点
        /// </summary>
        public List<OrganizationUnitTreeDto> TreeChildren { get; set; }
    }
}
