// Stand-in for the unserved ABP packages Volo.Abp.Authorization and Volo.Abp.Localization: the module,
// the refusal, permission definitions collected from every registered provider, and localizable names.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Localization;
using Volo.Abp.Modularity;

namespace Volo.Abp.Authorization
{
    public class AbpAuthorizationModule : AbpModule
    {
    }

    public class AbpAuthorizationException(string message) : AbpException(message);
}

namespace Volo.Abp.Authorization.Permissions
{
    public interface IPermissionDefinitionProvider
    {
        void Define(IPermissionDefinitionContext context);
    }

    public abstract class PermissionDefinitionProvider : IPermissionDefinitionProvider, ITransientDependency
    {
        public abstract void Define(IPermissionDefinitionContext context);
    }

    public interface IPermissionDefinitionContext
    {
        PermissionGroupDefinition AddGroup(string name, LocalizableString displayName);
    }

    public class PermissionDefinition(string name, LocalizableString displayName)
    {
        public string Name => name;

        public LocalizableString DisplayName => displayName;

        public List<PermissionDefinition> Children { get; } = [];

        public PermissionDefinition AddChild(string name, LocalizableString displayName)
        {
            var child = new PermissionDefinition(name, displayName);
            Children.Add(child);
            return child;
        }
    }

    // A group holds its permissions as its children.
    public class PermissionGroupDefinition(string name, LocalizableString displayName) : PermissionDefinition(name, displayName)
    {
        public PermissionDefinition AddPermission(string name, LocalizableString displayName) => AddChild(name, displayName);
    }

    public class PermissionDefinitionManager : IPermissionDefinitionContext, ISingletonDependency
    {
        public List<PermissionGroupDefinition> Groups { get; } = [];

        public PermissionDefinitionManager(IEnumerable<IPermissionDefinitionProvider> providers)
        {
            foreach (var provider in providers)
            {
                provider.Define(this);
            }
        }

        /// <summary>
        /// Repeated group names are both kept here, while ABP's permission definition context
        /// throws for a group name that is already defined.
        /// </summary>
        public PermissionGroupDefinition AddGroup(string name, LocalizableString displayName)
        {
            var group = new PermissionGroupDefinition(name, displayName);
            Groups.Add(group);
            return group;
        }
    }
}

namespace Volo.Abp.Localization
{
    public class LocalizableString(string name)
    {
        public string Name => name;

        /// <summary>
        /// The resource type is dropped here, unlike ABP, whose LocalizableString keeps it to look
        /// the name up in that resource.
        /// </summary>
        public static LocalizableString Create<TResource>(string name) => new(name);
    }
}
