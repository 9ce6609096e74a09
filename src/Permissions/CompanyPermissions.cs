/*
 * Root permission group name, which the admin names extend; GetAll gathers its public constants by
 * reflection.
 */
using Volo.Abp.Reflection;

namespace QuaviNia.XTime.Company.Permissions;

public class CompanyPermissions
{
    public const string GroupName = "Company";

    public static string[] GetAll()
    {
        return ReflectionHelper.GetPublicConstantsRecursively(typeof(CompanyPermissions));
    }
}
