/*
 * An empty class with no members, in the company namespace.
 */
namespace QuaviNia.XTime.Company;

public class PagingBase
{
}
