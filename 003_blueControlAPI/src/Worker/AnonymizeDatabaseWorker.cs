/*
 * Anonymizes a copy of either of two databases by walking the EF Core model, finding entity types
 * marked for clearing or with properties marked for anonymization, and overwriting or deleting
 * their data. Each public method first switches the database to the Simple recovery model and
 * passes the returned model back in at the end to restore it. Between those two calls it handles
 * each selected entity type in turn, invoking a generic handler built for the type's CLR type by
 * reflection, and reports progress after each one. Plain tables are updated in the database with
 * ExecuteUpdate. Owned types stored in a JSON container column are loaded through their owners and
 * changed in memory. Setters for each property are produced once by GeneratePropertySetters and
 * fed either to an ExecuteUpdate builder or to a lambda builder.
 */
using blueControl.Interceptors;
using blueControlAPI.Anlagenverwaltung.Datamodell.DatabaseContext;
using blueControlAPI.Anlagenverwaltung.Datamodell.DbModell;
using blueControlAPI.Datamodell.DatabaseContext;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.DTO;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Attributes;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.Worker;
using blueControlAPI.Resources.Localization;
using blueControlAPI.SignalR.Progress;
using blueControlAPI.Worker.UpdateSettersSinks;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Query;
using Microsoft.Extensions.Localization;
using Microsoft.SqlServer.Management.Smo;
using System.Linq.Expressions;
using System.Reflection;

namespace blueControlAPI.Worker
{
    internal sealed partial class AnonymizeDatabaseWorker(
        IStringLocalizer<L10n> loc) : IAnonymizeDatabaseWorker
    {
        public async Task AnonymizeDatabaseAsync(AvDbContext avDbContext, long anlagenId, Func<ProgressStep, Task>? onProgress)
        {
            RecoveryModel originalRecoveryModel = await BackupDatabaseWorker.SetRecoveryModelAsync(avDbContext, RecoveryModel.Simple);

            // Each tuple carries the entity type, whether the whole table is to be emptied, and
            // the properties whose attributes ask for anonymization.
            List<(IEntityType EntityType, bool TabelleBeimAnonymisierenLeeren, List<PropertyInfo> ZuAnonymisierendeProperties)> entityTypes = GetEntityTypesToAnonymize(avDbContext);
            // The step total is one per entity type plus one for the final cleanup. For example, 3
            // entity types give a total of 4, reported as 0, then 1 to 3, then 4.
            ProgressStep progressStep = new(entityTypes.Count + 1, 0, loc.ValueForKey(L10n.ServiceExport.AnonymizeAvDbContext));
            if (onProgress is not null)
                await onProgress(progressStep);

            foreach ((IEntityType entityType, bool tabelleBeimAnonymisierenLeeren, List<PropertyInfo> zuAnonymisierendeProperties) in entityTypes)
            {
                // MakeGenericMethod closes the cached open HandleEntityAsync over the entity's CLR
                // type, so the typed set and ExecuteUpdate can be used. The returned object is the
                // handler's Task and is awaited here.
                await (Task)HandleEntityAsyncMethodInfo.MakeGenericMethod(entityType.ClrType)
                    .Invoke(null, [avDbContext, entityType, tabelleBeimAnonymisierenLeeren, zuAnonymisierendeProperties])!;

                if (onProgress is not null)
                {
                    ++progressStep.CurrentStep;
                    await onProgress(progressStep);
                }
            }

            // After the per-type pass, every Anlage row except the one with the given id is
            // bulk-deleted in the database.
            await avDbContext.Anlagen.Where(a => a.Id != anlagenId).ExecuteDeleteAsync();

            await BackupDatabaseWorker.SetRecoveryModelAsync(avDbContext, originalRecoveryModel);

            if (onProgress is not null)
            {
                ++progressStep.CurrentStep;
                await onProgress(progressStep);
            }
        }

        public async Task AnonymizeDatabaseAsync(ApiDbContext apiDbContext, Func<ProgressStep, Task>? onProgress)
        {
            RecoveryModel originalRecoveryModel = await BackupDatabaseWorker.SetRecoveryModelAsync(apiDbContext, RecoveryModel.Simple);

            List<(IEntityType EntityType, bool TabelleBeimAnonymisierenLeeren, List<PropertyInfo> ZuAnonymisierendeProperties)> entityTypes = GetEntityTypesToAnonymize(apiDbContext);
            ProgressStep progressStep = new(entityTypes.Count + 1, 0, loc.ValueForKey(L10n.ServiceExport.AnonymizeApiDbContext));
            if (onProgress is not null)
                await onProgress(progressStep);

            foreach ((IEntityType entityType, bool tabelleBeimAnonymisierenLeeren, List<PropertyInfo> zuAnonymisierendeProperties) in entityTypes)
            {
                // This matches entity types that implement IHasFeldsteuerungObjektId<X> with X
                // being the entity type itself. Those are sent to a separate handler; every other
                // type uses HandleEntityAsync.
                if (entityType.ClrType.GetInterfaces().Any(i => i is
                {
                    IsGenericType: true,
                    GenericTypeArguments:
                    [
                        Type propertyNamenGHASoCEnum
                    ]
                } && i.GetGenericTypeDefinition() == typeof(IHasFeldsteuerungObjektId<>) && propertyNamenGHASoCEnum == entityType.ClrType))
                {
                    await (Task)HandleEntityHasFeldsteuerungObjektIdAsyncMethodInfo.MakeGenericMethod(entityType.ClrType)
                        .Invoke(null, [apiDbContext, entityType, tabelleBeimAnonymisierenLeeren, zuAnonymisierendeProperties])!;
                }
                else
                {
                    await (Task)HandleEntityAsyncMethodInfo.MakeGenericMethod(entityType.ClrType)
                        .Invoke(null, [apiDbContext, entityType, tabelleBeimAnonymisierenLeeren, zuAnonymisierendeProperties])!;
                }

                if (onProgress is not null)
                {
                    ++progressStep.CurrentStep;
                    await onProgress(progressStep);
                }
            }

            // Erstelle eine neue Benutzergruppe neu.
            Benutzergruppe benutzergruppe = new()
            {
                Bezeichnung = "Service",
                Beschreibung = "Gruppe für Service-Benutzer",
                Systemgruppe = false,
                BattMangStammdaten = true,
                BattMangAuswertungen = true,
                ProgrammiergeraeteNutzung = true,
                AnmeldungMitKarte = false,
                EnableExport = true,
                DisableTuerTableau = false,
                DisableBuchungenTuerTableau = false,
                DisableMitarbeiterTableau = false,
                AutomaticUpdateTransactionCreation = true,
                Benutzergruppe4AugenId = 0,
                Benutzergruppe6AugenId = 0,
                MandantId = null
            };
            // The new group has no key yet, so each permission and the user below get both the key
            // value and the Benutzergruppe navigation. Setting the navigation lets EF Core link
            // the rows when they are saved.
            await apiDbContext.Benutzergruppen.AddAsync(benutzergruppe);
            // Adds one permission row for every value of the BerechtigungsobjektId enum, so the
            // new group receives all of them.
            await apiDbContext.BenutzergruppeBerechtigungen.AddRangeAsync(
                Enum.GetValues<BenutzergruppeBerechtigungDTO.BerechtigungsobjektId>().Select(boi => new BenutzergruppeBerechtigung()
                {
                    BenutzergruppeId = benutzergruppe.Id,
                    Benutzergruppe = benutzergruppe,
                    Berechtigungsobjekt = boi
                }));

            // The user is added with a fixed hash and salt and is assigned to the new group.
            Benutzer benutzerBlue = new()
            {
                BenutzergruppeId = benutzergruppe.Id,
                Benutzergruppe = benutzergruppe,
                BenutzerName = "blueevo",
                NameKurz = "blueevo",
                Passwort = "<password-hash>",
                Salt = "<password-salt>",
                Abmeldezeit = 5,
                SpracheCbNr = GlobalEnums.Sprache.Deutsch
            };
            await apiDbContext.Benutzer.AddAsync(benutzerBlue);
            // The group, permissions and user are saved together through an ApiDbContext
            // SaveChangesAsync overload. It receives the user with key 1, or null if FindAsync
            // finds none.
            await apiDbContext.SaveChangesAsync(await apiDbContext.Benutzer.FindAsync(1L));

            await BackupDatabaseWorker.SetRecoveryModelAsync(apiDbContext, originalRecoveryModel);

            if (onProgress is not null)
            {
                ++progressStep.CurrentStep;
                await onProgress(progressStep);
            }
        }

        /// <summary>
        /// Open generic method definitions are taken from delegates built over placeholder type
        /// arguments. Callers close them with MakeGenericMethod, avoiding a lookup of the method by
        /// its name string.
        /// </summary>
        private static readonly MethodInfo HandleEntityAsyncMethodInfo = new Func<ApiDbContext, IEntityType, bool, List<PropertyInfo>, Task>(HandleEntityAsync<object>).Method.GetGenericMethodDefinition();
        private static readonly MethodInfo HandleEntityHasFeldsteuerungObjektIdAsyncMethodInfo = new Func<ApiDbContext, IEntityType, bool, List<PropertyInfo>, Task>(HandleEntityHasFeldsteuerungObjektIdAsync<Person>).Method.GetGenericMethodDefinition();

        /// <summary>
        /// An entity type is kept when its CLR type carries TabelleBeimAnonymisierenLeerenAttribute
        /// or when at least one of its properties carries an IFeldAnonymisierenAttribute. Owned
        /// types are included because the model lists them as entity types too.
        /// </summary>
        private static List<(IEntityType EntityType, bool TabelleBeimAnonymisierenLeeren, List<PropertyInfo> ZuAnonymisierendeProperties)> GetEntityTypesToAnonymize(DbContext dbContext)
        {
            return [..
                dbContext.Model.GetEntityTypes()
                    .Select(entityType => (
                        EntityType: entityType,
                        TabelleBeimAnonymisierenLeeren: entityType.ClrType.GetCustomAttribute<TabelleBeimAnonymisierenLeerenAttribute>() is not null,
                        ZuAnonymisierendeProperties: entityType.GetProperties()
                            .Select(p => new PropertyInfo(p, p?.PropertyInfo?.GetCustomAttributes(true) ?? p?.FieldInfo?.GetCustomAttributes(true) ?? []))
                            .Where(t => Array.Exists(t.Attributes, a => a is IFeldAnonymisierenAttribute))
                            .ToList()))
                    .Where(t => t.TabelleBeimAnonymisierenLeeren || t.ZuAnonymisierendeProperties.Count > 0)];
        }

        private static readonly MethodInfo UpdateJsonColumnAsyncMethodInfo = new Func<DbContext, INavigation, Expression<Action<object>>, Task>(UpdateJsonColumnAsync<object, object>).Method.GetGenericMethodDefinition();

        /// <summary>
        /// A table marked for clearing is deleted in full and skips property handling. Otherwise
        /// the filter in GetEntityTypesToAnonymize ensures at least one property is listed here.
        /// </summary>
        private static async Task HandleEntityAsync<T>(DbContext dbContext, IEntityType entityType, bool tabelleBeimAnonymisierenLeeren, List<PropertyInfo> zuAnonymisierendeProperties)
            where T : class
        {
            if (tabelleBeimAnonymisierenLeeren)
            {
                await dbContext.GetQueryable<T>(entityType).ExecuteDeleteAsync();
                return;
            }

            IQueryable<T> query;
            // Owned types held in a JSON column cannot be targeted by ExecuteUpdate.
            // HandleJsonColumnAsync updates them through their owners and returns true, which ends
            // this method.
            if (await HandleJsonColumnAsync<T>(dbContext, entityType, zuAnonymisierendeProperties))
            {
                return;
            }
            else if (typeof(T) == typeof(Benutzer))
            {
                // The Benutzer row with key 1 is excluded, so that user keeps its values while
                // every other user is anonymized.
                query = (IQueryable<T>)dbContext.Set<Benutzer>().Where(b => b.Id != 1L);
            }
            else
            {
                query = dbContext.GetQueryable<T>(entityType);
            }

            try
            {
                // All setters are added to one ExecuteUpdate call, so each table is changed by a
                // single UPDATE statement without loading its rows.
                await query.ExecuteUpdateAsync(usb =>
                {
                    GeneratePropertySetters(zuAnonymisierendeProperties, new UpdateSettersBuilderSink<T>(usb));
                });
            }
            catch (Exception e)
            {
                // Any failure is rethrown as CommonError, with the entity type named in the
                // message.
                throw new CommonError(e, $"Exception while anonymizing {entityType}");
            }
        }

        private static async Task<bool> HandleJsonColumnAsync<T>(DbContext dbContext, IEntityType entityType, List<PropertyInfo> zuAnonymisierendeProperties)
            where T : class
        {
            // The type is only treated as JSON-mapped when it is owned and has a container column
            // annotation. Either one alone leads to the normal path.
            if (entityType.FindOwnership() is { } ownership
                && entityType.FindAnnotation("Relational:ContainerColumnName") is { } annotationContainerColumnName)
            {
                // GetNavigation(false) asks for the navigation on the owner that points to the
                // owned type. Without one, the owned data cannot be reached from its owner, so the
                // method throws.
                if (ownership.GetNavigation(false) is not INavigation navigation)
                {
                    throw new ArgumentException($"Can not access navigation to owned entity {entityType} stored in container-column {annotationContainerColumnName.Value}");
                }

                UpdateSettersLambdaSink<T> sink = new();

                GeneratePropertySetters(zuAnonymisierendeProperties, sink);

                // The same setters that would feed ExecuteUpdate are collected here into a lambda
                // that assigns them to one owned instance.
                Expression<Action<T>> setSerializedPropertiesInJson = sink.ToLambda();

                await (Task)UpdateJsonColumnAsyncMethodInfo.MakeGenericMethod(navigation.DeclaringEntityType.ClrType, entityType.ClrType)
                    .Invoke(null, [dbContext, navigation, setSerializedPropertiesInJson])!;
                return true;
            }
            return false;
        }

        private static async Task UpdateJsonColumnAsync<TOwner, TOwned>(DbContext dbContext,
            INavigation navigation,
            Expression<Action<TOwned>> setPropertyLambda)
            where TOwner : class
            where TOwned : class
        {
            // Builds the member access owner.Navigation, from either the CLR property or the
            // backing field. Shadow navigations have neither and are rejected.
            ParameterExpression parameter = Expression.Parameter(typeof(TOwner));
            MemberExpression property = navigation switch
            {
                { PropertyInfo: not null } => Expression.Property(parameter, navigation.PropertyInfo),
                { FieldInfo: not null } => Expression.Field(parameter, navigation.FieldInfo),
                _ => throw new ArgumentException("Shadow-properties are not supported", nameof(navigation))
            };

            // Compiling is deferred with Lazy, so no compilation happens when there are no owners
            // or owned instances.
            Lazy<Action<TOwned>> setPropertyAction = new(setPropertyLambda.Compile);
            var allOwners = dbContext.GetQueryable<TOwner>(navigation.DeclaringEntityType);
            if (navigation.IsCollection)
            {
                Lazy<Func<TOwner, IEnumerable<TOwned>>> getter = new(() => Expression.Lambda<Func<TOwner, IEnumerable<TOwned>>>(property, parameter).Compile());
                // Owners are streamed one by one. Every element of an owned collection gets the
                // setters applied.
                await foreach (var owner in allOwners.AsAsyncEnumerable())
                {
                    foreach (var owned in getter.Value(owner))
                    {
                        setPropertyAction.Value(owned);
                    }
                }
            }
            else
            {
                Lazy<Func<TOwner, TOwned>> getter = new(() => Expression.Lambda<Func<TOwner, TOwned>>(property, parameter).Compile());
                await foreach (var owner in allOwners.AsAsyncEnumerable())
                {
                    var owned = getter.Value(owner);
                    // A null reference navigation means the owner has no owned value, so it is
                    // skipped.
                    if (owned is not null)
                        setPropertyAction.Value(owned);
                }
            }

            // The setter is only created once an owned instance has been changed. SaveChangesAsync
            // therefore runs only when something was modified.
            if (setPropertyAction.IsValueCreated)
            {
                await dbContext.SaveChangesAsync();
            }
        }

        private static void GeneratePropertySetters<T>(List<PropertyInfo> zuAnonymisierendeProperties, IUpdateSettersSink<T> updateSettersSink)
            where T : class
        {
            // The common CLR types are dispatched with fixed generic arguments, so no reflection
            // is needed. Any other type goes through the cached open HandleProperty definition
            // closed with MakeGenericMethod.
            foreach (PropertyInfo propertyInfo in zuAnonymisierendeProperties)
            {
                // String properties use their own handler, which receives the attributes in the
                // same way.
                if (propertyInfo.Property.ClrType == typeof(string))
                {
                    HandleStringProperty(updateSettersSink, propertyInfo.Property, propertyInfo.Attributes);
                }
                else if (propertyInfo.Property.ClrType == typeof(DateTime?))
                {
                    HandleProperty<T, DateTime?>(updateSettersSink, propertyInfo.Property, propertyInfo.Attributes);
                }
                else if (propertyInfo.Property.ClrType == typeof(bool))
                {
                    HandleProperty<T, bool>(updateSettersSink, propertyInfo.Property, propertyInfo.Attributes);
                }
                else if (propertyInfo.Property.ClrType == typeof(ushort))
                {
                    HandleProperty<T, ushort>(updateSettersSink, propertyInfo.Property, propertyInfo.Attributes);
                }
                else if (propertyInfo.Property.ClrType == typeof(int))
                {
                    HandleProperty<T, int>(updateSettersSink, propertyInfo.Property, propertyInfo.Attributes);
                }
                else
                {
                    HandlePropertyMethodInfo.MakeGenericMethod(typeof(T), propertyInfo.Property.ClrType)
                        .Invoke(null, [updateSettersSink, propertyInfo.Property, propertyInfo.Attributes]);
                }
            }
        }

        private static readonly MethodInfo HandlePropertyMethodInfo = new Action<IUpdateSettersSink<object>, IProperty, object[]>(HandleProperty<object, object>).Method.GetGenericMethodDefinition();

        /// <summary>
        /// Builds the accessor lambda for the property and hands the sink a single assignment for
        /// it.
        /// </summary>
        private static void HandleProperty<TEntity, TProperty>(IUpdateSettersSink<TEntity> updateSettersSink, IProperty property, object[] attributes)
            where TEntity : class
        {
            var propertyLambda = property.GetPropertyLambda<TEntity, TProperty>();
            // Only the first FeldMitKonstanteAnonymisierenAttribute counts. A null constant writes
            // the type's default.
            if (attributes.OfType<FeldMitKonstanteAnonymisierenAttribute>().FirstOrDefault() is { } feldMitKonstanteAnonymisierenAttribute)
            {
                if (feldMitKonstanteAnonymisierenAttribute.Konstante is null)
                {
                    updateSettersSink.SetProperty<TProperty>(propertyLambda, default(TProperty));
                    return;
                }
                // The constant is converted to the property's type. For example, an int constant 5
                // on a ushort property becomes (ushort)5.
                var konstante = (TProperty)Convert.ChangeType(feldMitKonstanteAnonymisierenAttribute.Konstante, typeof(TProperty));
                updateSettersSink.SetProperty<TProperty>(propertyLambda,konstante );
                return;
            }
            // Without a constant attribute, the property is reset to its default: 0 for int and
            // ushort, false for bool, null for DateTime?.
            updateSettersSink.SetProperty<TProperty>(propertyLambda, default(TProperty));
        }

        /// <summary>
        /// Inside this class, the name PropertyInfo refers to this record, which pairs an EF
        /// property with its attributes, and not to System.Reflection.PropertyInfo.
        /// </summary>
        private record PropertyInfo(IProperty Property, object[] Attributes);
    }
}
