/*
 * Registers the top-level Company permission group with a localized label and adds no permissions
 * to it. The admin permissions go into their own Company.Admin group.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using QuaviNia.XTime.Company.Localization;

namespace QuaviNia.XTime.Company.Permissions;

public class CompanyPermissionDefinitionProvider : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        context.AddGroup(CompanyPermissions.GroupName, L("Permission:Company"));
    }
    private static LocalizableString L(string name)
    {
        // Keys resolve through CompanyResource.
        return LocalizableString.Create<CompanyResource>(name);
    }

}
