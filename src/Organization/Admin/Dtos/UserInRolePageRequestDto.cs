using System;
using System.ComponentModel.DataAnnotations;

namespace QuaviNia.XTime.Company.Organization.Admin.Dtos;

/// <summary>
/// 根据角色查询用户请求参数
/// </summary>
public class UserInRolePageRequestDto : PagingBase
{
    /// <summary>
    /// 角色id
    /// </summary>
    [Required]
    public Guid RoleId { get; set; }
    /// <summary>
    /// 关键词查询
    /// <para>按用户名、全名（姓名首字母拼音）查询</para>
    /// </summary>
    public string? KeyWord { get; set; }
}
