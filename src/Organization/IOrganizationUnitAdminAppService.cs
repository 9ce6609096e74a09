using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Identity;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;

namespace QuaviNia.XTime.Company.Organization
{
    /// <summary>
    /// 组织服务
    /// </summary>
    public interface IOrganizationUnitAdminAppService : IApplicationService
    {
        /// <summary>
        /// 添加组织
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task InsertAsync(OrganizationUnitCreateDto input);

        /// <summary>
        /// 删除组织
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task DeleteAsync([Required(ErrorMessage = "{0}不能为空。")] Guid id);

        /// <summary>
        /// 修改组织
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<OrganizationUnitWithDetailsDto> UpdateAsync(Guid id, OrganizationUnitUpdateDto input);

        /// <summary>
        /// 获取组织
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Task<OrganizationUnitWithDetailsDto> GetAsync([Required(ErrorMessage = "{0}不能为空。")]Guid id);

        /// <summary>
        /// 查询组织集合明细
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        Task<PagedResultDto<OrganizationUnitWithDetailsDto>> GetListAsync(OrganizationUnitPageRequest input);

        /// <summary>
        /// 查询当前租户下所有组织
        /// </summary>
        /// <returns></returns>
        Task<List<OrganizationUnitWithDetailsDto>> GetListAllAsync();

        /// <summary>
        /// 查询当前租户下所有组织
        /// </summary>
        /// <returns></returns>
        Task<List<OrganizationUnitTreeDto>> GetTreeListAllAsync();

        /// <summary>
        /// 查询组织所属角色
        /// </summary>
        /// <returns></returns>
        Task<PagedResultDto<IdentityRoleDto>> GetRolesAsync(OrganizationRolesPageRequestDto input);

        /// <summary>
        /// 查询组织所属用户
        /// </summary>
        /// <returns></returns>
        Task<PagedResultDto<IdentityUserDto>> GetMembersAsync(OrganizationUsersPageRequestDto input);

        /// <summary>
        /// 添加组织角色
        /// </summary>
        /// <param name="input"></param>
        Task AddRolesAsync(OrganizationUnitRoleCreateRequestDto input);

        /// <summary>
        /// 添加组织用户
        /// </summary>
        /// <param name="input"></param>
        Task AddMembersAsync(OrganizationUnitUsersCreateRequest input);

        /// <summary>
        /// 移动组织
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parentId"></param>
        Task UpdateParentIdAsync(Guid id, Guid? parentId);

        /// <summary>
        /// 移除组织用户
        /// </summary>
        /// <param name="id"></param>
        /// <param name="userId"></param>
        Task RemoveMemberAsync(Guid id, Guid userId);

        /// <summary>
        /// 移除组织角色
        /// </summary>
        /// <param name="id"></param>
        /// <param name="roleId"></param>
        Task RemoveRoleAsync(Guid id, Guid roleId);
    }
}
