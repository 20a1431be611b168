/*
 * Finds the data manager for a model type via reflection and uses it to fetch display names. A
 * model qualifies only if it implements IHasDataManager with itself as the type argument. The
 * generic helper is then closed over that type and invoked, which calls the model's static
 * GetDataManager. HandleSonderfelder maps certain field names onto the model name whose manager
 * serves them.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Datamodell.Interface;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using System.Reflection;

namespace blueControlAPI.Helper;

public partial class FindByReflection
{
    /// <summary>
    /// Built once from a delegate to the Aktor instantiation, so the open generic method can be
    /// closed over any model type at run time.
    /// </summary>
    private static readonly MethodInfo GetManagerFromInterfaceMethodDefinition =
        ((Func<IApiEnvironment, IBaseDataManager?>)GetManagerFromInterface<Aktor>)
        .Method.GetGenericMethodDefinition();

    private readonly IApiEnvironment apiEnv;
    public FindByReflection(IApiEnvironment apiEnv)
    {
        this.apiEnv = apiEnv;
    }

    public static IBaseDataManager? GetManagerToDbModell(Type dbModell, IApiEnvironment apiEnvironment)
    {
        if (dbModell == null)
        {
            return null;
        }
        // Requires IHasDataManager<T> with T equal to the model itself, as the helper's constraint
        // demands; other types return null instead of failing in MakeGenericMethod.
        if (!dbModell.GetInterfaces().Any(i =>
        {
            return i.IsConstructedGenericType &&
                i.GetGenericTypeDefinition() == typeof(IHasDataManager<>) &&
                i.GenericTypeArguments[0] == dbModell;
        }))
        {
            return null;
        }
        return GetManagerFromInterfaceMethodDefinition
            .MakeGenericMethod(dbModell)
            .Invoke(null, new object[] { apiEnvironment }) as IBaseDataManager;
    }
    /// <summary>
    /// The data manager a model names through its <see cref="IHasDataManager{TEntity}"/> implementation.
    /// </summary>
    private static IBaseDataManager? GetManagerFromInterface<TModell>(IApiEnvironment apiEnvironment)
        where TModell : class, IHasDataManager<TModell>
        => TModell.GetDataManager(apiEnvironment);

    public async Task<string> GetBezeichnungAsync(Type dbModell, long id)
    {
        var mngrToDbModell = GetManagerToDbModell(dbModell, apiEnv);
        // Without a manager, the name is an empty string.
        return mngrToDbModell == null ? "" : await mngrToDbModell.GetBezeichnungForIdAsync(id);
    }

    public static string HandleSonderfelder(string feldname)
    {
        // The first four checks match anywhere in the name, ignoring case, so a name such as
        // ZeitprofilreferenzId maps to ZeitprofilHeader; the last two need the whole name.
        if (feldname.Contains("Zeitprofilreferenz", StringComparison.OrdinalIgnoreCase))
        {
            return "ZeitprofilHeader";
        }
        if (feldname.Contains("Zeitprofildauerfreigabe", StringComparison.OrdinalIgnoreCase))
        {
            return "ZeitprofilHeader";
        }
        if (feldname.Contains("Benutzergruppe4Augen", StringComparison.OrdinalIgnoreCase))
        {
            return nameof(Benutzergruppe);
        }
        if (feldname.Contains("Benutzergruppe6Augen", StringComparison.OrdinalIgnoreCase))
        {
            return nameof(Benutzergruppe);
        }
        if (feldname.Equals("Unternehmen", StringComparison.OrdinalIgnoreCase))
        {
            return nameof(Firma);
        }
        if (feldname.Equals("Identmedium", StringComparison.OrdinalIgnoreCase)
            || feldname.Equals("Identmedien", StringComparison.OrdinalIgnoreCase))
        {
            return nameof(Schliessmedium);
        }
        return feldname;
    }
}
