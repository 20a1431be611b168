// Replacement for the library AutoMapper.Collection.EntityFrameworkCore, which the package registry does not
// serve. Written from its calls in blueControlAPI's Startup: it registers, on the served AutoMapper and
// AutoMapper.Collection, that an object mapped to an entity of the EF Core model matches the entity with the
// same primary key, so mapped collections update existing entities instead of replacing them.
using AutoMapper.Collection.EntityFrameworkCore;
using AutoMapper.EquivalencyExpression;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.Extensions.DependencyInjection;

namespace AutoMapper.EquivalencyExpression
{
    public static class EntityFrameworkCoreModelExtensions
    {
        /// <summary>Uses the model of the context <typeparamref name="TContext"/>, taken from a context made in a
        /// scope of its own and disposed with it.</summary>
        public static void UseEntityFrameworkCoreModel<TContext>(this IMapperConfigurationExpression config,
            IServiceProvider serviceProvider)
            where TContext : DbContext
        {
            using IServiceScope scope = serviceProvider.CreateScope();
            IModel model = scope.ServiceProvider.GetRequiredService<TContext>().Model;
            config.UseEntityFrameworkCoreModel(model);
        }

        public static void UseEntityFrameworkCoreModel(this IMapperConfigurationExpression config, IModel model)
        {
            config.SetGeneratePropertyMaps(new GenerateEntityFrameworkCorePrimaryKeyPropertyMaps(model));
        }
    }
}

namespace AutoMapper.Collection.EntityFrameworkCore
{
    /// <summary>For a map whose destination is an entity type of the model, the property maps of the
    /// primary key's properties; none when the entity has no key or the map does not fill every key property.</summary>
    public class GenerateEntityFrameworkCorePrimaryKeyPropertyMaps(IModel model) : IGeneratePropertyMaps
    {
        public IEnumerable<PropertyMap> GeneratePropertyMaps(TypeMap typeMap)
        {
            IKey? key = model.FindEntityType(typeMap.DestinationType)?.FindPrimaryKey();
            if (key is null)
                return [];

            List<PropertyMap> keyMaps = [];
            foreach (IProperty property in key.Properties)
            {
                PropertyMap? propertyMap = typeMap.PropertyMaps.FirstOrDefault(pm => pm.DestinationName == property.Name);
                if (propertyMap is null)
                    return [];
                keyMaps.Add(propertyMap);
            }

            return keyMaps;
        }
    }
}
