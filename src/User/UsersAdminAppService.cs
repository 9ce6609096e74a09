/*
 * Builds organization unit trees for a user from the shared IdentityStore. GetUnits picks the
 * units the user belongs to, the public methods widen or keep that set, and BuildTree nests the
 * result.
 */
using Volo.Abp.Authorization;
using Volo.Abp.Identity;
using Volo.Abp.Users;
using QuaviNia.XTime.Company.Organization;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;

namespace QuaviNia.XTime.Company.User;

public class UsersAdminAppService(IdentityStore store, CurrentUser currentUser) : IUsersAdminAppService
{
    public Task<List<OrganizationUnitTreeDto>> GetCurrentUserOrganizationAsync()
    {
        var units = GetUnits(null);
        // A superior is a unit whose code plus a dot starts a member unit's code, so Middle
        // 00001.00001 gives Top 00001.
        var superiors = units.SelectMany(u => store.OrganizationUnits.FindAll(a => u.Code.StartsWith(a.Code + ".")));
        return Tree(superiors.Concat(units.SelectMany(store.GetSubtree)));
    }

    /// <summary>
    /// With an explicit user, the tree holds only the member units and what lies below them, with
    /// no superiors.
    /// </summary>
    public Task<List<OrganizationUnitTreeDto>> GetCurrentUserOrganizationAsync(Guid? userId) => Tree(GetUnits(userId).SelectMany(store.GetSubtree));

    public Task<List<OrganizationUnitTreeDto>> GetCurrentUserJoinedOrganizationAsync() => GetCurrentUserJoinedOrganizationAsync(null);

    public Task<List<OrganizationUnitTreeDto>> GetCurrentUserJoinedOrganizationAsync(Guid? userId) => Tree(GetUnits(userId));

    // The units of the given user, or of the signed-in user when none is given.
    private List<OrganizationUnit> GetUnits(Guid? userId)
    {
        if (userId == null && !currentUser.IsAuthenticated)
        {
            throw new AbpAuthorizationException("Sign in to see your organization.");
        }
        // For a null userId the check above means the current user has an id; an unknown user
        // throws EntityNotFoundException.
        var user = store.GetUser(userId ?? currentUser.Id.Value);
        return store.OrganizationUnits.FindAll(u => user.OrganizationUnitIds.Contains(u.Id));
    }

    private static Task<List<OrganizationUnitTreeDto>> Tree(IEnumerable<OrganizationUnit> units) =>
        Task.FromResult(OrganizationUnitAdminAppService.BuildTree(units));
}
