/*
 * Declares the ABP module for the company application contracts, loading the domain-shared, DDD
 * application-contracts and authorization modules before it.
 */
using Volo.Abp.Application;
using Volo.Abp.Authorization;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Company
{
    [DependsOn(typeof(CompanyDomainSharedModule))]
    [DependsOn(typeof(AbpDddApplicationContractsModule))]
    [DependsOn(typeof(AbpAuthorizationModule))]
    public class CompanyApplicationContractsModule : AbpModule
    {

    }
}
