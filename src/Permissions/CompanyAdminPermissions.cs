/*
 * Builds the admin permission names by appending segments, e.g. "Company" + ".Admin" +
 * ".OrganizationUnits" + ".ManageUsers" gives Company.Admin.OrganizationUnits.ManageUsers.
 */
using Volo.Abp.Reflection;

namespace QuaviNia.XTime.Company.Permissions;

public class CompanyAdminPermissions
{
    public const string GroupName = CompanyPermissions.GroupName + ".Admin";

    public static class OrganizationUnits
    {      
        public const string Default = GroupName + ".OrganizationUnits";     

        public const string ManageUnit = Default + ".ManageUnit";

        public const string ManageUsers = Default + ".ManageUsers";

        public const string ManageRoles = Default + ".ManageRoles";
    }

    public static string[] GetAll()
    {
        // Gathers every public constant here and in the nested class by reflection, giving the
        // five names above.
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(CompanyAdminPermissions));
    }

}
