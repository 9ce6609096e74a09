/*
 * Returns a fixed sample value; the authorized call first refuses an anonymous request with
 * AbpAuthorizationException, which the host answers with 401.
 */
using Volo.Abp.Authorization;
using Volo.Abp.Users;

namespace QuaviNia.XTime.Company.Samples;

public class SampleAppService(CurrentUser currentUser) : ISampleAppService
{
    public Task<SampleDto> GetAsync() => Task.FromResult(new SampleDto { Value = 42 });

    public Task<SampleDto> GetAuthorizedAsync()
    {
        if (!currentUser.IsAuthenticated)
        {
            throw new AbpAuthorizationException("Sign in to call this.");
        }
        return GetAsync();
    }
}
