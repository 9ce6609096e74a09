namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 添加组织返回信息
    /// </summary>
    public class OrganizationUnitCreateResponseDto
    {
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result { get; set; }

    }
}
