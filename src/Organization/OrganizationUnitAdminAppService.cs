/*
 * Serves the organization unit admin routes straight from the shared in-memory IdentityStore. Each
 * method runs synchronously against the store and returns an already completed task. A unit, role
 * or user id that is not in the store ends in EntityNotFoundException. Unit reads go through
 * ToDetails, which attaches the unit's roles, and paged reads go through Page for sorting and
 * slicing. The user admin service also uses BuildTree.
 */
using System.Linq.Dynamic.Core;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Identity;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;

namespace QuaviNia.XTime.Company.Organization;

public class OrganizationUnitAdminAppService(IdentityStore store) : IOrganizationUnitAdminAppService
{
    public Task InsertAsync(OrganizationUnitCreateDto input) => Done(() => store.Create(input.DisplayName, input.ParentId));

    public Task DeleteAsync(Guid id) => Done(() => store.Delete(id));

    public Task<OrganizationUnitWithDetailsDto> UpdateAsync(Guid id, OrganizationUnitUpdateDto input)
    {
        // Renames in place and then reads the unit back, so the response shows the stored state.
        store.GetUnit(id).DisplayName = input.DisplayName;
        return GetAsync(id);
    }

    public Task<OrganizationUnitWithDetailsDto> GetAsync(Guid id) => Task.FromResult(ToDetails(store.GetUnit(id)));

    public Task<PagedResultDto<OrganizationUnitWithDetailsDto>> GetListAsync(OrganizationUnitPageRequest input)
    {
        // Contains is an ordinal, case-sensitive match; a Filter of North keeps both North and
        // North East.
        var units = store.OrganizationUnits.Where(u => string.IsNullOrEmpty(input.Filter) || u.DisplayName.Contains(input.Filter));
        return Page(units.Select(ToDetails), input, "Code");
    }

    public Task<List<OrganizationUnitWithDetailsDto>> GetListAllAsync() =>
        Task.FromResult(store.OrganizationUnits.OrderBy(u => u.Code).Select(ToDetails).ToList());

    public Task<List<OrganizationUnitTreeDto>> GetTreeListAllAsync() => Task.FromResult(BuildTree(store.OrganizationUnits));

    public Task<PagedResultDto<IdentityRoleDto>> GetRolesAsync(OrganizationRolesPageRequestDto input)
    {
        var unit = store.GetUnit(input.Id);
        return Page(store.Roles.Where(r => unit.RoleIds.Contains(r.Id)), input, "Name");
    }

    public Task<PagedResultDto<IdentityUserDto>> GetMembersAsync(OrganizationUsersPageRequestDto input)
    {
        var unit = store.GetUnit(input.Id);
        var users = store.Users.Where(u => u.OrganizationUnitIds.Contains(unit.Id)
            && (string.IsNullOrEmpty(input.Filter) || u.UserName.Contains(input.Filter) || u.Name.Contains(input.Filter)));
        return Page<IdentityUserDto>(users, input, "UserName");
    }

    public Task AddRolesAsync(OrganizationUnitRoleCreateRequestDto input) =>
        Done(() => store.GetUnit(input.Id).RoleIds.UnionWith(input.RoleIds.Select(store.GetRole).ToList().Select(r => r.Id)));

    public Task AddMembersAsync(OrganizationUnitUsersCreateRequest input) => Done(() =>
    {
        var unit = store.GetUnit(input.Id);
        // As with roles, all users are looked up before any membership is added, and adding the
        // unit twice to one user changes nothing.
        input.UserIds.Select(store.GetUser).ToList().ForEach(u => u.OrganizationUnitIds.Add(unit.Id));
    });

    public Task UpdateParentIdAsync(Guid id, Guid? parentId) => Done(() => store.Move(id, parentId));

    public Task RemoveMemberAsync(Guid id, Guid userId) => Done(() => store.GetUser(userId).OrganizationUnitIds.Remove(store.GetUnit(id).Id));

    public Task RemoveRoleAsync(Guid id, Guid roleId) => Done(() => store.GetUnit(id).RoleIds.Remove(store.GetRole(roleId).Id));

    // Nests each unit under its parent where the parent is among the units; the others are roots. By Code.
    public static List<OrganizationUnitTreeDto> BuildTree(IEnumerable<OrganizationUnit> units)
    {
        // Distinct drops repeated unit objects, which the user admin service passes when superiors
        // or subtrees overlap; sorting by Code puts every children list in code order.
        var nodes = units.Distinct().OrderBy(u => u.Code)
            .Select(u => new OrganizationUnitTreeDto { Id = u.Id, ParentId = u.ParentId, Code = u.Code, DisplayName = u.DisplayName, TreeChildren = [] })
            .ToList();
        nodes.ForEach(n => nodes.Find(p => p.Id == n.ParentId)?.TreeChildren.Add(n));
        // For Top 00001, Child 00001.00001 and Second 00002, Child is added under Top, and only
        // Top and Second come back as roots.
        return nodes.FindAll(n => !nodes.Exists(p => p.Id == n.ParentId));
    }

    private OrganizationUnitWithDetailsDto ToDetails(OrganizationUnit unit) => new()
    {
        Id = unit.Id,
        ParentId = unit.ParentId,
        Code = unit.Code,
        DisplayName = unit.DisplayName,
        Roles = store.Roles.FindAll(r => unit.RoleIds.Contains(r.Id))
    };

    private static Task Done(Action action)
    {
        action();
        return Task.CompletedTask;
    }

    private static Task<PagedResultDto<T>> Page<T>(IEnumerable<T> items, PagedAndSortedResultRequestDto input, string defaultSorting)
    {
        // Sorting is a Dynamic LINQ clause such as DisplayName desc. TotalCount is counted before
        // SkipCount and MaxResultCount cut the page, so two matches with skip 1 and take 1 give
        // TotalCount 2 and one item.
        var sorted = items.AsQueryable().OrderBy(string.IsNullOrWhiteSpace(input.Sorting) ? defaultSorting : input.Sorting).ToList();
        return Task.FromResult(new PagedResultDto<T> { TotalCount = sorted.Count, Items = sorted.Skip(input.SkipCount).Take(input.MaxResultCount).ToList() });
    }
}
