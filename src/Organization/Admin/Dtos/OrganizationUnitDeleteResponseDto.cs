namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 删除组织返回信息
    /// </summary>
    public class OrganizationUnitDeleteResponseDto
    {
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result { get; set; }
    }
}
