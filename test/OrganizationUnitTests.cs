/*
 * Exercises the organization unit admin routes end to end: code assignment, renaming, moving,
 * deleting, list filtering and paging, tree nesting, role and member links, and the 400 and 404
 * answers.
 */
using System.Net;
using System.Net.Http.Json;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Company.Tests;

public class OrganizationUnitTests : HostTest
{
    [Fact]
    public async Task Units_are_coded_under_their_parents()
    {
        var top = await CreateUnit("Top");
        await CreateUnit("Second");
        var child = await CreateUnit("Child", top.Id);
        await CreateUnit("Grandchild", child.Id);
        await CreateUnit("Child2", top.Id);
        // Each parent numbers its children from 00001, so Child2 is 00001.00002 and Second is
        // 00002; list-all sorts by code, putting descendants right after their parent.
        Assert.Equal(["00001", "00001.00001", "00001.00001.00001", "00001.00002", "00002"], await GetCodes());
    }

    [Fact]
    public async Task Update_renames()
    {
        var unit = await CreateUnit("Old");
        var response = await Client.PutAsJsonAsync($"{Units}/{unit.Id}", new OrganizationUnitUpdateDto { DisplayName = "New" });
        Assert.Equal("New", (await response.Content.ReadFromJsonAsync<OrganizationUnitWithDetailsDto>())!.DisplayName);
    }

    [Fact]
    public async Task Move_recodes_the_subtree()
    {
        var a = await CreateUnit("A");
        var b = await CreateUnit("B");
        var a1 = await CreateUnit("A1", a.Id);
        await CreateUnit("A1a", a1.Id);
        await Send(HttpMethod.Put, $"{Units}/{a1.Id}/parent-id?parentId={b.Id}");
        // A1 becomes B's first child 00002.00001, and its child keeps its suffix as
        // 00002.00001.00001; A keeps 00001.
        Assert.Equal(["00001", "00002", "00002.00001", "00002.00001.00001"], await GetCodes());
        await Send(HttpMethod.Put, $"{Units}/{a1.Id}/parent-id?parentId=");
        // With an empty parentId, A1 goes to the root; the roots then are A and B, so it is
        // numbered 00003.
        Assert.Equal(["00001", "00002", "00003", "00003.00001"], await GetCodes());
    }

    [Fact]
    public async Task Delete_removes_the_subtree_and_its_memberships()
    {
        var top = await CreateUnit("Top");
        var child = await CreateUnit("Child", top.Id);
        await CreateUnit("Other");
        await AddMembers(child.Id, Store.Users[0].Id);
        await Send(HttpMethod.Delete, $"{Units}/{top.Id}");
        Assert.Equal("Other", Assert.Single(await GetAllUnits()).DisplayName);
        // Deleting Top removes Child too, and the user's membership in Child is dropped.
        Assert.Empty(Store.Users[0].OrganizationUnitIds);
    }

    [Fact]
    public async Task List_filters_sorts_and_pages()
    {
        foreach (var name in new[] { "North", "South", "North East" }) await CreateUnit(name);
        // North and North East match the filter; sorted by DisplayName descending they are North
        // East then North, and skipping one leaves North with TotalCount 2.
        var page = await Get<PagedResultDto<OrganizationUnitWithDetailsDto>>(Units + "?Filter=North&Sorting=DisplayName desc&SkipCount=1&MaxResultCount=1");
        Assert.Equal(2, page.TotalCount);
        Assert.Equal("North", Assert.Single(page.Items).DisplayName);
        // Without query values the defaults apply: sorting by Code gives creation order.
        Assert.Equal(["North", "South", "North East"], (await Get<PagedResultDto<OrganizationUnitWithDetailsDto>>(Units)).Items.Select(u => u.DisplayName));
    }

    [Fact]
    public async Task Tree_nests_units_by_code()
    {
        var top = await CreateUnit("Top");
        await CreateUnit("Second");
        await CreateUnit("Child", top.Id);
        Assert.Equal("Top>Child,Second", await GetTree(Units + "/tree-list-all"));
    }

    [Fact]
    public async Task Roles_are_linked_listed_and_unlinked()
    {
        var unit = await CreateUnit("Unit");
        var roles = Store.Roles;
        await Send(HttpMethod.Post, Units + "/roles", new OrganizationUnitRoleCreateRequestDto { Id = unit.Id, RoleIds = [roles[2].Id, roles[0].Id, roles[0].Id] });
        // The duplicate id collapses, and the list is sorted by Name, so this order relies on the
        // seeded role names.
        Assert.Equal([roles[0].Name, roles[2].Name], (await Get<PagedResultDto<IdentityRoleDto>>($"{Units}/roles?Id={unit.Id}")).Items.Select(r => r.Name));
        await Send(HttpMethod.Delete, $"{Units}/{unit.Id}/role?roleId={roles[0].Id}");
        Assert.Equal(roles[2].Id, Assert.Single((await Get<OrganizationUnitWithDetailsDto>($"{Units}/{unit.Id}")).Roles).Id);
    }

    [Fact]
    public async Task Members_are_added_filtered_and_removed()
    {
        var unit = await CreateUnit("Unit");
        var users = Store.Users;
        // users[1] is passed twice but joins once.
        await AddMembers(unit.Id, users[1].Id, users[2].Id, users[1].Id);
        async Task<IEnumerable<string>> Members(string query = "") =>
            (await Get<PagedResultDto<IdentityUserDto>>($"{Units}/members?Id={unit.Id}{query}")).Items.Select(u => u.UserName);
        // Members come sorted by UserName, so this order relies on the seeded user names.
        Assert.Equal([users[1].UserName, users[2].UserName], await Members());
        // Filter also matches the Name field, not only UserName.
        Assert.Equal([users[2].UserName], await Members("&Filter=" + users[2].Name));
        await Send(HttpMethod.Delete, $"{Units}/{unit.Id}/member?userId={users[1].Id}");
        Assert.Equal([users[2].UserName], await Members());
    }

    [Fact]
    public async Task Empty_name_is_400_and_unknown_unit_or_user_404()
    {
        var unit = await CreateUnit("Unit");
        // An empty DisplayName is refused with 400 before InsertAsync runs, by the validation the
        // host registers.
        Assert.Equal(HttpStatusCode.BadRequest, (await Client.PostAsJsonAsync(Units, new { DisplayName = "" })).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await Client.GetAsync($"{Units}/{Guid.NewGuid()}")).StatusCode);
        // An unknown user id in the member list gives 404 even though the unit exists.
        Assert.Equal(HttpStatusCode.NotFound, (await Client.PostAsJsonAsync(Units + "/members", new { unit.Id, UserIds = new[] { Guid.NewGuid() } })).StatusCode);
    }
}
