/*
 * Starts a minimal web host over the company services. It loads a seeded in-memory identity store
 * from a JSON file, initializes the ABP module and maps routes under /api/ plus the module name. A
 * middleware ahead of every route signs a request in through the X-User-Id header by setting the
 * scoped CurrentUser that the services read. The same middleware turns not-found and authorization
 * exceptions into 404 and 401. Paged GET routes bind their query strings through Query.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;
using QuaviNia.XTime.Company;
using QuaviNia.XTime.Company.Organization;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;
using QuaviNia.XTime.Company.Samples;
using QuaviNia.XTime.Company.User;
using Volo.Abp;
using Volo.Abp.Authorization;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Identity;
using Volo.Abp.Users;

var builder = WebApplication.CreateBuilder(args);
// The IdentitySeedFile setting is a path relative to the content root; if the setting is absent,
// the null reaches Path.Combine, which throws at startup.
var seedFile = Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["IdentitySeedFile"]!);
// Registered as one singleton, so every request and both admin services share and change the same
// lists until the host stops; the Web options read camelCase JSON property names.
builder.Services.AddSingleton(JsonSerializer.Deserialize<IdentityStore>(File.ReadAllText(seedFile), JsonSerializerOptions.Web)!);
builder.Services.AddValidation();
var abp = await builder.Services.AddApplicationAsync<CompanyApplicationContractsModule>();
var app = builder.Build();
await abp.InitializeAsync(app.Services);

// Sign-in stand-in: the X-User-Id header of a known user signs the request in as that user.
app.Use(async (context, next) =>
{
    // RequestServices is the request scope, so the CurrentUser set here is the instance that
    // services resolved for this request receive.
    var services = context.RequestServices;
    // A missing, unparsable or unknown id leaves the request anonymous, so a random GUID still
    // gets 401 on authorized calls.
    if (Guid.TryParse(context.Request.Headers["X-User-Id"], out var id) && services.GetRequiredService<IdentityStore>().Users.Exists(u => u.Id == id))
    {
        services.GetRequiredService<CurrentUser>().Id = id;
    }
    try
    {
        await next(context);
    }
    catch (AbpException e) when (e is EntityNotFoundException or AbpAuthorizationException)
    {
        // Only these two exception types are mapped; anything else thrown by a handler passes on
        // up the pipeline.
        await Results.Problem(e.Message, statusCode: e is EntityNotFoundException ? 404 : 401).ExecuteAsync(context);
    }
});

var api = app.MapGroup("/api/" + CompanyRemoteServiceConsts.ModuleName);
api.MapGet("sample", (ISampleAppService service) => service.GetAsync());
api.MapGet("sample/authorized", (ISampleAppService service) => service.GetAuthorizedAsync());

var units = api.MapGroup("organization-unit-admin");
units.MapPost("", (IOrganizationUnitAdminAppService service, OrganizationUnitCreateDto input) => service.InsertAsync(input));
units.MapGet("", (IOrganizationUnitAdminAppService service, HttpRequest request) => Query(request, (OrganizationUnitPageRequest input) => service.GetListAsync(input)));
units.MapGet("{id:guid}", (IOrganizationUnitAdminAppService service, Guid id) => service.GetAsync(id));
units.MapPut("{id:guid}", (IOrganizationUnitAdminAppService service, Guid id, OrganizationUnitUpdateDto input) => service.UpdateAsync(id, input));
units.MapDelete("{id:guid}", (IOrganizationUnitAdminAppService service, Guid id) => service.DeleteAsync(id));
units.MapGet("list-all", (IOrganizationUnitAdminAppService service) => service.GetListAllAsync());
units.MapGet("tree-list-all", (IOrganizationUnitAdminAppService service) => service.GetTreeListAllAsync());
units.MapPut("{id:guid}/parent-id", (IOrganizationUnitAdminAppService service, Guid id, string parentId) =>
    service.UpdateParentIdAsync(id, string.IsNullOrEmpty(parentId) ? null : Guid.Parse(parentId)));
units.MapGet("roles", (IOrganizationUnitAdminAppService service, HttpRequest request) => Query(request, (OrganizationRolesPageRequestDto input) => service.GetRolesAsync(input)));
units.MapPost("roles", (IOrganizationUnitAdminAppService service, OrganizationUnitRoleCreateRequestDto input) => service.AddRolesAsync(input));
units.MapDelete("{id:guid}/role", (IOrganizationUnitAdminAppService service, Guid id, Guid roleId) => service.RemoveRoleAsync(id, roleId));
units.MapGet("members", (IOrganizationUnitAdminAppService service, HttpRequest request) => Query(request, (OrganizationUsersPageRequestDto input) => service.GetMembersAsync(input)));
units.MapPost("members", (IOrganizationUnitAdminAppService service, OrganizationUnitUsersCreateRequest input) => service.AddMembersAsync(input));
units.MapDelete("{id:guid}/member", (IOrganizationUnitAdminAppService service, Guid id, Guid userId) => service.RemoveMemberAsync(id, userId));

var users = api.MapGroup("users-admin");
// Without userId the parameterless overload runs, which needs a signed-in user and, for this
// route, also adds the superior units.
users.MapGet("current-user-organization", (IUsersAdminAppService service, Guid? userId) =>
    userId == null ? service.GetCurrentUserOrganizationAsync() : service.GetCurrentUserOrganizationAsync(userId));
users.MapGet("current-user-joined-organization", (IUsersAdminAppService service, Guid? userId) =>
    userId == null ? service.GetCurrentUserJoinedOrganizationAsync() : service.GetCurrentUserJoinedOrganizationAsync(userId));

app.Run();

// Binds a query object as MVC does, absent values keeping their defaults, then checks the DTO's annotations.
static async Task<IResult> Query<T, TResult>(HttpRequest request, Func<T, Task<TResult>> call) where T : new()
{
    // Starting from new T() keeps property initializers, so MaxResultCount stays 10 when the query
    // omits it.
    var input = new T();
    foreach (var property in typeof(T).GetProperties().Where(p => request.Query.ContainsKey(p.Name)))
    {
        // Each matched key is converted from text with the property type's converter, so
        // SkipCount=1 becomes the int 1 and Id becomes a Guid; keys with no matching property are
        // ignored.
        property.SetValue(input, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(request.Query[property.Name]!));
    }
    var errors = new List<ValidationResult>();
    // All properties are validated; any failure answers 400 with errors keyed by each result's
    // first member name, and the service is not called.
    return Validator.TryValidateObject(input, new ValidationContext(input), errors, true)
        ? Results.Ok(await call(input))
        : Results.ValidationProblem(errors.ToDictionary(e => e.MemberNames.First(), e => new[] { e.ErrorMessage! }));
}
