/*
 * An empty class with no members, in the localization namespace.
 */
namespace QuaviNia.XTime.Company.Localization;

public class CompanyResource
{
}
