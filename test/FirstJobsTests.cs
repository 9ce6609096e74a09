/*
 * Checks the sample routes against the sign-in header, and checks the permission groups that the
 * registered providers define when the host starts.
 */
using System.Net;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Company.Permissions;
using QuaviNia.XTime.Company.Samples;
using Volo.Abp.Authorization.Permissions;
using static QuaviNia.XTime.Company.Permissions.CompanyAdminPermissions.OrganizationUnits;

namespace QuaviNia.XTime.Company.Tests;

public class FirstJobsTests : HostTest
{
    private const string Sample = "/api/company/sample";

    [Fact]
    public async Task Sample_answers_anyone_and_its_authorized_call_only_a_known_user()
    {
        Assert.Equal(42, (await Get<SampleDto>(Sample)).Value);
        Assert.Equal(HttpStatusCode.Unauthorized, (await Client.GetAsync(Sample + "/authorized")).StatusCode);
        Client.DefaultRequestHeaders.Add("X-User-Id", Guid.NewGuid().ToString());
        // A well-formed GUID that no seeded user has still leaves the request anonymous.
        Assert.Equal(HttpStatusCode.Unauthorized, (await Client.GetAsync(Sample + "/authorized")).StatusCode);
        // Removing first matters: Add would append a second value, and the joined header would not
        // parse as one GUID.
        Client.DefaultRequestHeaders.Remove("X-User-Id");
        Client.DefaultRequestHeaders.Add("X-User-Id", Store.Users[0].Id.ToString());
        Assert.Equal(42, (await Get<SampleDto>(Sample + "/authorized")).Value);
    }

    [Fact]
    public void Permissions_are_defined_by_both_registered_providers()
    {
        var groups = Factory.Services.GetRequiredService<PermissionDefinitionManager>().Groups;
        // Order sorts the names, so the check holds whatever order the providers ran in.
        Assert.Equal(["Company", "Company.Admin"], groups.Select(g => g.Name).Order());
        var units = Assert.Single(groups.Single(g => g.Name == CompanyAdminPermissions.GroupName).Children);
        Assert.Equal(Default, units.Name);
        Assert.Equal([ManageUnit, ManageUsers, ManageRoles], units.Children.Select(c => c.Name));
        // With strict set, GetAll may hold no names beyond these five.
        Assert.Equivalent(new[] { CompanyAdminPermissions.GroupName, Default, ManageUnit, ManageUsers, ManageRoles }, CompanyAdminPermissions.GetAll(), strict: true);
    }
}
