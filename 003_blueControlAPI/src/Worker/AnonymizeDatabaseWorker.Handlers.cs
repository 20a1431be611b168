using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Worker.UpdateSettersSinks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata;
using System.Linq.Expressions;
using System.Reflection;

namespace blueControlAPI.Worker
{
    internal sealed partial class AnonymizeDatabaseWorker
    {
        /// <summary>
        /// The mask the change log writes for fields marked for anonymisation.
        /// </summary>
        private const string AenderungsprotokollMaske = "*****";

        /// <summary>
        /// Entities under field control are anonymised like any other entity; in addition the values
        /// their change log holds for the anonymised fields (rows of this table, field named after the
        /// property) are masked the way the change log masks such fields.
        /// </summary>
        private static async Task HandleEntityHasFeldsteuerungObjektIdAsync<T>(ApiDbContext dbContext, IEntityType entityType, bool tabelleBeimAnonymisierenLeeren, List<PropertyInfo> zuAnonymisierendeProperties)
            where T : class
        {
            await HandleEntityAsync<T>(dbContext, entityType, tabelleBeimAnonymisierenLeeren, zuAnonymisierendeProperties);

            // The caller routes only types implementing IHasFeldsteuerungObjektId<T>; their static
            // GetFeldsteuerungObjektId names the table in the change log.
            var tabellenId = (FeldsteuerungDTO.FeldsteuerungObjektId)typeof(T).GetMethod("GetFeldsteuerungObjektId", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes)!.Invoke(null, null)!;
            var feldnamen = zuAnonymisierendeProperties.Select(p => p.Property.Name).ToList();
            if (feldnamen.Count == 0)
            {
                return;
            }

            await dbContext.FeldAenderungsprotokolle
                .Where(fa => fa.SatzAenderungsprotokoll!.TabellenId == tabellenId && feldnamen.Contains(fa.FeldBezeichnung))
                .ExecuteUpdateAsync(usb => usb
                    .SetProperty(fa => fa.WertAlt, AenderungsprotokollMaske)
                    .SetProperty(fa => fa.WertNeu, AenderungsprotokollMaske));
        }

        /// <summary>
        /// A constant, or none, is handled like any other type. A prefix gives the prefix followed by
        /// the row's key (e.g. "Gebäude 42"), the e-mail form an address built from the key; a plain
        /// mark empties the text (null where the column allows it).
        /// </summary>
        private static void HandleStringProperty<T>(IUpdateSettersSink<T> updateSettersSink, IProperty property, object[] attributes)
            where T : class
        {
            var propertyLambda = property.GetPropertyLambda<T, string?>();
            if (attributes.OfType<FeldMitPrefixAnonymisierenAttribute>().FirstOrDefault() is { } feldMitPrefixAnonymisierenAttribute)
            {
                updateSettersSink.SetProperty(propertyLambda, WithKey<T>(property, feldMitPrefixAnonymisierenAttribute.Prefix, ""));
                return;
            }

            if (attributes.OfType<FeldAlsEMailAnonymisierenAttribute>().Any())
            {
                updateSettersSink.SetProperty(propertyLambda, WithKey<T>(property, "anonym", "@example.invalid"));
                return;
            }

            if (attributes.OfType<FeldMitKonstanteAnonymisierenAttribute>().Any() || property.IsNullable)
            {
                HandleProperty<T, string?>(updateSettersSink, property, attributes);
                return;
            }

            updateSettersSink.SetProperty(propertyLambda, "");
        }

        /// <summary>
        /// prefix + key + suffix of the row, where the entity has a single key property reachable as a
        /// member; otherwise prefix + suffix.
        /// </summary>
        private static Expression<Func<T, string?>> WithKey<T>(IProperty property, string prefix, string suffix)
            where T : class
        {
            if (property.DeclaringType is IEntityType entityType
                && entityType.FindPrimaryKey() is { Properties: [var keyProperty] }
                && (keyProperty.PropertyInfo is not null || keyProperty.FieldInfo is not null))
            {
                var keyLambda = keyProperty.GetPropertyLambda<T, object>();
                var parameter = keyLambda.Parameters[0];
                var keyBody = keyLambda.Body is UnaryExpression { NodeType: ExpressionType.Convert } convert ? convert.Operand : keyLambda.Body;
                var keyText = Expression.Call(keyBody, keyBody.Type.GetMethod(nameof(ToString), Type.EmptyTypes)!);
                var concat = typeof(string).GetMethod(nameof(string.Concat), [typeof(string), typeof(string), typeof(string)])!;
                return Expression.Lambda<Func<T, string?>>(
                    Expression.Call(concat, Expression.Constant(prefix), keyText, Expression.Constant(suffix)), parameter);
            }

            return _ => prefix + suffix;
        }
    }

    internal static class PropertyLambdaExtensions
    {
        /// <summary>
        /// entity => entity.Property, as member access (assignable, so usable on both sides of a
        /// setter); a shadow property is reached through EF.Property.
        /// </summary>
        public static Expression<Func<TEntity, TProperty>> GetPropertyLambda<TEntity, TProperty>(this IProperty property)
        {
            var parameter = Expression.Parameter(typeof(TEntity));
            Expression body = property switch
            {
                { PropertyInfo: not null } => Expression.Property(parameter, property.PropertyInfo),
                { FieldInfo: not null } => Expression.Field(parameter, property.FieldInfo),
                _ => Expression.Call(typeof(EF), nameof(EF.Property), [property.ClrType], parameter, Expression.Constant(property.Name)),
            };
            if (body.Type != typeof(TProperty))
            {
                body = Expression.Convert(body, typeof(TProperty));
            }

            return Expression.Lambda<Func<TEntity, TProperty>>(body, parameter);
        }
    }
}
