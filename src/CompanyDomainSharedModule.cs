/*
 * Declares an ABP module class that adds nothing to its base.
 */
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Company;

public class CompanyDomainSharedModule : AbpModule
{
}
