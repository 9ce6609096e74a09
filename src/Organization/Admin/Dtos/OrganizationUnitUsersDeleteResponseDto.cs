namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 移除组织用户返回信息
    /// </summary>
    public class OrganizationUnitUsersDeleteResponseDto
    {
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result { get; set; }
    }
}
