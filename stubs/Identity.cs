// Stand-in for the unserved ABP packages Volo.Abp.Identity, Volo.Abp.Users and Volo.Abp.Ddd.Domain:
// users, roles and organization units kept in memory with the identity module's code rules,
// the current user that the host sets for each request, and the not-found error.
using Volo.Abp.Application.Dtos;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Entities
{
    public class EntityNotFoundException(Type entityType, object id) : AbpException($"{entityType.Name} {id} was not found.");
}

namespace Volo.Abp.Users
{
    public class CurrentUser : IScopedDependency
    {
        /// <summary>
        /// Id has a setter here and the host sets it from a header, unlike ABP's CurrentUser, whose
        /// Id is read-only and comes from the claims of the current principal.
        /// </summary>
        public Guid? Id { get; set; }

        public bool IsAuthenticated => Id.HasValue;
    }
}

namespace Volo.Abp.Identity
{
    public class IdentityRoleDto
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }

    public class IdentityUserDto
    {
        public Guid Id { get; set; }

        public string UserName { get; set; }

        public string Name { get; set; }
    }

    public class GetIdentityUsersInput : PagedAndSortedResultRequestDto
    {
        public string Filter { get; set; }
    }

    public class IdentityUser : IdentityUserDto
    {
        public HashSet<Guid> OrganizationUnitIds { get; } = [];
    }

    public class OrganizationUnit
    {
        public Guid Id { get; set; }

        public Guid? ParentId { get; set; }

        public string Code { get; set; }

        public string DisplayName { get; set; }

        public HashSet<Guid> RoleIds { get; } = [];
    }

    public class IdentityStore
    {
        public List<IdentityUser> Users { get; set; } = [];

        public List<IdentityRoleDto> Roles { get; set; } = [];

        public List<OrganizationUnit> OrganizationUnits { get; } = [];

        public IdentityUser GetUser(Guid id) => Users.Find(u => u.Id == id) ?? throw new EntityNotFoundException(typeof(IdentityUser), id);

        public IdentityRoleDto GetRole(Guid id) => Roles.Find(r => r.Id == id) ?? throw new EntityNotFoundException(typeof(IdentityRoleDto), id);

        public OrganizationUnit GetUnit(Guid id) => OrganizationUnits.Find(u => u.Id == id) ?? throw new EntityNotFoundException(typeof(OrganizationUnit), id);

        // The unit itself and every unit below it.
        public List<OrganizationUnit> GetSubtree(OrganizationUnit unit) =>
            OrganizationUnits.FindAll(u => u.Code == unit.Code || u.Code.StartsWith(unit.Code + "."));

        public OrganizationUnit Create(string displayName, Guid? parentId)
        {
            var unit = new OrganizationUnit { Id = Guid.NewGuid(), ParentId = parentId, DisplayName = displayName, Code = NextChildCode(parentId) };
            OrganizationUnits.Add(unit);
            return unit;
        }

        public void Move(Guid id, Guid? parentId)
        {
            var unit = GetUnit(id);
            var oldCode = unit.Code;
            var newCode = NextChildCode(parentId);
            foreach (var child in GetSubtree(unit))
            {
                child.Code = newCode + child.Code[oldCode.Length..];
            }
            unit.ParentId = parentId;
        }

        public void Delete(Guid id)
        {
            var ids = GetSubtree(GetUnit(id)).Select(u => u.Id).ToHashSet();
            OrganizationUnits.RemoveAll(u => ids.Contains(u.Id));
            Users.ForEach(u => u.OrganizationUnitIds.ExceptWith(ids));
        }

        private string NextChildCode(Guid? parentId)
        {
            var prefix = parentId == null ? "" : GetUnit(parentId.Value).Code + ".";
            var last = OrganizationUnits.Where(u => u.ParentId == parentId).Select(u => int.Parse(u.Code[^5..])).DefaultIfEmpty(0).Max();
            return prefix + (last + 1).ToString("D5");
        }
    }
}
