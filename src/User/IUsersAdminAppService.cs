using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;

namespace QuaviNia.XTime.Company.User
{
    /// <summary>
    /// 账号管理相关服务
    /// </summary>
    public interface IUsersAdminAppService: IApplicationService
    {
        /// <summary>
        /// 获取当前登录用户的机构树
        /// <para>
        /// 以树形结构显示上下级关系
        /// </para>
        /// </summary>
        /// <returns></returns>
        Task<List<OrganizationUnitTreeDto>> GetCurrentUserOrganizationAsync();
        /// <summary>
        /// 获取指定用户的机构树
        /// <para>
        /// 为了兼容之前的接口，此接口并非返回指定用户的上下级关系树，而是指定用户所在的机构及下级的机构树
        /// </para>
        /// </summary>
        /// <returns></returns>
        Task<List<OrganizationUnitTreeDto>> GetCurrentUserOrganizationAsync(Guid? userId);

        /// <summary>
        /// 获取当前登录用户加入的机构树
        /// <para>
        /// 以树形结构加上返回
        /// </para>
        /// </summary>
        /// <returns></returns>
        Task<List<OrganizationUnitTreeDto>> GetCurrentUserJoinedOrganizationAsync();

        /// <summary>
        /// 获取指定用户加入的机构树
        /// <para>
        /// 以树形结构加上返回
        /// </para>
        /// </summary>
        /// <returns></returns>
        Task<List<OrganizationUnitTreeDto>> GetCurrentUserJoinedOrganizationAsync(Guid? userId);
    }      
}
