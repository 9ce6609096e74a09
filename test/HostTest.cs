/*
 * Gives each test class its own in-process host and client, with helpers that create units, add
 * members and read units and trees back over HTTP. Store reaches the host's singleton
 * IdentityStore, so tests can read seeded users and see changes made through the routes.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using QuaviNia.XTime.Company.Organization.Admin.Dtos;
using Volo.Abp.Identity;

namespace QuaviNia.XTime.Company.Tests;

// Each test runs against a new host, so the identity stand-in starts from the seed file.
public abstract class HostTest : IDisposable
{
    protected const string Units = "/api/company/organization-unit-admin";

    protected readonly WebApplicationFactory<Program> Factory = new();

    protected readonly HttpClient Client;

    protected HostTest()
    {
        Client = Factory.CreateClient();
    }

    /// <summary>
    /// Resolved from the host's root provider, so it is the same object the routes change.
    /// </summary>
    protected IdentityStore Store => Factory.Services.GetRequiredService<IdentityStore>();

    protected async Task<T> Get<T>(string url) => (await Client.GetFromJsonAsync<T>(url))!;

    protected Task<List<OrganizationUnitWithDetailsDto>> GetAllUnits() => Get<List<OrganizationUnitWithDetailsDto>>(Units + "/list-all");

    protected async Task<IEnumerable<string>> GetCodes() => (await GetAllUnits()).Select(u => u.Code);

    protected Task AddMembers(Guid id, params Guid[] userIds) => Send(HttpMethod.Post, Units + "/members", new { id, userIds });

    protected async Task<OrganizationUnitWithDetailsDto> CreateUnit(string name, Guid? parentId = null)
    {
        (await Client.PostAsJsonAsync(Units, new OrganizationUnitCreateDto { DisplayName = name, ParentId = parentId })).EnsureSuccessStatusCode();
        // Finds the new unit by display name, so names must be unique within a test for Single to
        // succeed.
        return (await GetAllUnits()).Single(u => u.DisplayName == name);
    }

    protected async Task Send(HttpMethod method, string url, object body = null)
    {
        (await Client.SendAsync(new HttpRequestMessage(method, url) { Content = body == null ? null : JsonContent.Create(body) })).EnsureSuccessStatusCode();
    }

    // A tree as text: "Top>Child,Second".
    protected async Task<string> GetTree(string url) => Path(await Get<List<OrganizationUnitTreeDto>>(url));

    /// <summary>
    /// Joins siblings with commas and puts a child list after its parent with &gt;, recursing, so
    /// an empty tree gives an empty string.
    /// </summary>
    private static string Path(List<OrganizationUnitTreeDto> tree) =>
        string.Join(",", tree.Select(u => u.DisplayName + (u.TreeChildren.Count > 0 ? ">" + Path(u.TreeChildren) : "")));

    public void Dispose() => Factory.Dispose();
}
