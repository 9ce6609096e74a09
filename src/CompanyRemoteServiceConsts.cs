/*
 * Constants naming the company module's remote service and its module.
 */
namespace QuaviNia.XTime.Company;

public class CompanyRemoteServiceConsts
{
    public const string RemoteServiceName = "Company";

    public const string ModuleName = "company";
}
