namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 移除组织角色返回信息
    /// </summary>
    public class OrganizationUnitRolesDeleteResponseDto
    {
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result { get; set; }

    }
}
