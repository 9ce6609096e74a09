namespace QuaviNia.XTime.Company.Organization.Admin.Dtos
{
    /// <summary>
    /// 更新组织返回信息
    /// </summary>
    public class OrganizationUnitUpdateParentIdResponseDto
    {
        /// <summary>
        /// 调用结果
        /// </summary>
        public bool Result { get; set; }

    }
}
