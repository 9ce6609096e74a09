/*
 * Checks the user admin trees for a member of a middle unit, with and without an explicit user id,
 * and checks the 401 and 404 answers.
 */
using System.Net;

namespace QuaviNia.XTime.Company.Tests;

public class UsersAdminTests : HostTest
{
    private const string Users = "/api/company/users-admin/";

    // A user in Middle, under Top, above Bottom; Other is apart.
    private async Task<Guid> SignedInMemberOfMiddle()
    {
        var top = await CreateUnit("Top");
        var middle = await CreateUnit("Middle", top.Id);
        await CreateUnit("Bottom", middle.Id);
        await CreateUnit("Other");
        var user = Store.Users[1].Id;
        await AddMembers(middle.Id, user);
        Client.DefaultRequestHeaders.Add("X-User-Id", user.ToString());
        return user;
    }

    [Fact]
    public async Task Organization_tree_has_superiors_only_for_the_signed_in_form()
    {
        var user = await SignedInMemberOfMiddle();
        // The signed-in form adds Top as Middle's superior.
        Assert.Equal("Top>Middle>Bottom", await GetTree(Users + "current-user-organization"));
        // Given the id, Top is left out, so Middle is a root.
        Assert.Equal("Middle>Bottom", await GetTree(Users + "current-user-organization?userId=" + user));
    }

    [Fact]
    public async Task Joined_tree_holds_the_users_own_units()
    {
        await SignedInMemberOfMiddle();
        Assert.Equal("Middle", await GetTree(Users + "current-user-joined-organization"));
        // A user with no memberships gets an empty tree, which GetTree renders as an empty string.
        Assert.Empty(await GetTree(Users + "current-user-joined-organization?userId=" + Store.Users[2].Id));
    }

    [Fact]
    public async Task Anonymous_is_401_and_unknown_user_404()
    {
        Assert.Equal(HttpStatusCode.Unauthorized, (await Client.GetAsync(Users + "current-user-organization")).StatusCode);
        // With userId given, no sign-in is needed, so an unknown id reaches the store lookup and
        // gives 404.
        Assert.Equal(HttpStatusCode.NotFound, (await Client.GetAsync(Users + "current-user-organization?userId=" + Guid.NewGuid())).StatusCode);
    }
}
