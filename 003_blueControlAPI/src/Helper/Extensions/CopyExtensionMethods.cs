/*
 * Reflection and AutoMapper helpers that duplicate or overwrite objects derived from
 * BaseDataFields or BaseDataFieldsDTO. The two Copy methods map a source onto a new instance of
 * the same type and then clear the creation and change audit fields. The two CopyFrom methods
 * write values into an existing destination and leave properties declared directly on
 * BaseDataFields untouched. Benutzer's Passwort and Salt are cleared by CopyDbEntity and skipped
 * by both CopyFrom methods. In the CopyFrom methods, a property that fails is logged to the
 * console and the loop goes on, so a partial copy is possible.
 */
using System.Reflection;
using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using Microsoft.Extensions.Logging.Abstractions;

namespace blueControlAPI.Helper.Extensions
{
    public static class CopyExtensionMethods
    {
        public static TEntity CopyDbEntity<TEntity>(this TEntity source) where TEntity : BaseDataFields
        {
            // A new mapper configuration with a same-type map is built on every call, so the
            // caller needs no shared mapper setup.
            var config = new MapperConfiguration(cfg => cfg.CreateMap<TEntity, TEntity>());
            var mapper = config.CreateMapper();
            var copy = mapper.Map<TEntity>(source);
            // Clearing the audit fields keeps the original's creation and change stamps and user
            // ids off the copy.
            copy.Geaendert = null;
            copy.Erstellt = null;
            copy.ErstelltBenutzerId = null;
            copy.GeaendertBenutzerId = null;

            // Passwort nicht kopieren
            if (copy is Benutzer b)
            {
                b.Passwort = null;
                b.Salt = null;
            }

            return copy;
        }

        public static TEntityDTO CopyDTO<TEntityDTO>(this TEntityDTO source) where TEntityDTO : BaseDataFieldsDTO
        {
            var config = new MapperConfiguration(cfg => cfg.CreateMap<TEntityDTO, TEntityDTO>());
            var mapper = config.CreateMapper();
            var copy = mapper.Map<TEntityDTO>(source);
            copy.Geaendert = null;
            copy.Erstellt = null;
            copy.ErstelltBenutzerId = null;
            copy.GeaendertBenutzerId = null;

            return copy;
        }

        public static void CopyFromDTO<TEntity, TEntityDTO>(this TEntity destination, TEntityDTO source)
            where TEntity : BaseDataFields
            where TEntityDTO : BaseDataFieldsDTO
        {
            var baseType = typeof(BaseDataFields);

            // Index all TEntity properties by name once (O(1) lookup later)
            var entityProps = typeof(TEntity).GetProperties();
            // Names match case-insensitively, so a DTO property Name fills an entity property
            // NAME; two entity properties whose names differ only by case would make ToDictionary
            // throw.
            var entityPropsByName = entityProps.ToDictionary(p => p.Name, p => p, StringComparer.OrdinalIgnoreCase);

            // Source properties come from the runtime type, so members of a derived DTO passed as
            // its base type are also considered.
            var sourceProps = source.GetType().GetProperties();
            foreach (var sourceProp in sourceProps)
            {
                // Find matching target property
                if (!entityPropsByName.TryGetValue(sourceProp.Name, out var destProp))
                    continue;

                // Skip if declared on BaseDataFields or no public setter
                if (destProp.DeclaringType == baseType || !destProp.CanWrite)
                    continue;

                // Skip special properties
                bool isBenutzerSpecial = destProp.DeclaringType == typeof(Benutzer);
                bool skip = isBenutzerSpecial &&
                            (destProp.Name == "Passwort" ||
                             destProp.Name == "Salt");
                if (skip)
                    continue;

                // Skip reference types (classes) that cannot take the source value
                if (destProp.PropertyType.IsClass && !destProp.PropertyType.IsAssignableFrom(sourceProp.PropertyType))
                    continue;

                try
                {
                    // Value-type mismatches are not filtered above: a long source going into an
                    // int target makes SetValue throw, and that lands in the catch below.
                    destProp.SetValue(destination, sourceProp.GetValue(source));
                }
                catch (Exception) 
                {
                    // The failure is only logged, and the remaining properties are still
                    // processed.
                    Console.WriteLine($"CopyFromDto: Failed to copy property {source.GetType().Name}.{sourceProp.Name} to {typeof(TEntity).Name}.{destProp.Name}");
                }
            }
        }

        public static void CopyFromEntity<TEntity>(this TEntity destination, TEntity source) where TEntity : BaseDataFields
        {
            // Copying an instance onto itself has nothing to change, so the method returns early.
            if (object.ReferenceEquals(destination, source)) return;

            var baseType = typeof(BaseDataFields);
            var type = typeof(TEntity);

            // Only the properties of the static type TEntity are visited, so members that exist
            // only on a more derived runtime type keep their values.
            var props = type.GetProperties();

            foreach (var prop in props)
            {
                // Skip base type properties and readonly/no-setter props
                if (!prop.CanWrite || prop.DeclaringType == baseType) continue;

                // Skip special properties
                bool isBenutzerSpecial = prop.DeclaringType == typeof(Benutzer);
                bool skip = isBenutzerSpecial &&
                            (prop.Name == "Passwort" ||
                             prop.Name == "Salt");
                if (skip) continue;

                try
                {
                    // The lookup uses the declaring type because a private field of a base class
                    // is not found when searching a derived type; writing the field directly
                    // bypasses any setter logic.
                    var backingField = GetBackingField(prop.DeclaringType ?? type, prop.Name);
                    if (backingField != null)
                        backingField.SetValue(destination, backingField.GetValue(source));
                    else
                        prop.SetValue(destination, prop.GetValue(source));
                }
                catch (Exception)
                {
                    Console.WriteLine($"CopyFromEntity: Failed to copy property {source.GetType().Name}.{prop.Name} to {destination.GetType().Name}.{prop.Name}");
                }
            }
        }

        private static FieldInfo? GetBackingField(Type type, string propertyName)
        {
            // This is the name C# gives the hidden field of an auto-implemented property; a
            // property with a hand-written body has no such field, so this returns null and the
            // setter is used instead.
            var backingName = $"<{propertyName}>k__BackingField";
            return type.GetField(backingName, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
