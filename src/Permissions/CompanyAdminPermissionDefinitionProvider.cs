/*
 * Registers the Company.Admin permission group, with one organization-unit permission and three
 * child permissions under it. Each label is a localizable string from the company resource.
 */
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.Localization;
using QuaviNia.XTime.Company.Localization;

namespace QuaviNia.XTime.Company.Permissions;

public class CompanyAdminPermissionDefinitionProvider
    : PermissionDefinitionProvider
{
    public override void Define(IPermissionDefinitionContext context)
    {
        // The group name resolves to "Company.Admin", but its label reuses the same localization
        // key as the top-level Company group.
        var myGroup = context.AddGroup(CompanyAdminPermissions.GroupName, L("Permission:Company"));

        var organization = myGroup.AddPermission(CompanyAdminPermissions.OrganizationUnits.Default, L("Permission:OrganizationUnits"));
        organization.AddChild(CompanyAdminPermissions.OrganizationUnits.ManageUnit, L("Permission:ManageUnit"));
        organization.AddChild(CompanyAdminPermissions.OrganizationUnits.ManageUsers, L("Permission:ManageUsers"));
        organization.AddChild(CompanyAdminPermissions.OrganizationUnits.ManageRoles, L("Permission:ManageRoles"));

    }

    private static LocalizableString L(string name)
    {
        // Only builds a reference to the key in CompanyResource; the text is looked up when the
        // label is shown.
        return LocalizableString.Create<CompanyResource>(name);
    }
}
