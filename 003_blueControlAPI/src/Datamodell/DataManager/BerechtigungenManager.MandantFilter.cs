/*
 * Builds a tenant's filters for the permission link entities. Each filter comes as an expression
 * tree, which a query provider can translate, paired with a delegate that is compiled lazily for
 * in-memory checks. The tenant itself is held only by a weak reference.
 */
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Interface.DataManager;
using LinqKit;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.DataManager;

public partial class BerechtigungenManager
{
    /// <summary>
    /// Links to a group or a group building block belong to the tenant of that group or block; a
    /// single lock assignment belongs to the tenant whose medium filter admits its medium.
    /// </summary>
    private (WeakReference<Mandant> weakRef, (Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>> expression, Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>> func)
        , (Expression<Func<AktorZuBerechtigungsgruppe, bool>> expression, Lazy<Func<AktorZuBerechtigungsgruppe, bool>> func)
        , (Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>> expression, Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>> func)
        , (Expression<Func<Gruppenschliessung, bool>> expression, Lazy<Func<Gruppenschliessung, bool>> func)
        , (Expression<Func<Einzelschliessung, bool>> expression, Lazy<Func<Einzelschliessung, bool>> func))
        BuildMandantFilter(Mandant mandant)
    {
        // Copying the id into a local makes the lambdas capture a long instead of the Mandant, so
        // the expressions hold no strong reference that would defeat the weak reference.
        var mandantId = mandant.Id;
        Expression<Func<AktorZuBerechtigungsgruppenbaustein, bool>> aktorZuBaustein = e => e.Berechtigungsgruppenbaustein.MandantId == mandantId;
        Expression<Func<AktorZuBerechtigungsgruppe, bool>> aktorZuGruppe = e => e.Berechtigungsgruppe.MandantId == mandantId;
        // The null check guards the compiled delegate, which would otherwise throw
        // NullReferenceException for a link without a group.
        Expression<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>> bausteinZuGruppe = e => e.Berechtigungsgruppe != null && e.Berechtigungsgruppe.MandantId == mandantId;
        Expression<Func<Gruppenschliessung, bool>> gruppenschliessung = e => e.Berechtigungsgruppe.MandantId == mandantId;

        var schliessmediumFilter = ApiEnvironment.ResolveService<ISchliessmedienManager>().GetMandantFilter(mandant).filter;
        // Invoke is LinqKit's placeholder for calling one expression inside another. Expand
        // inlines the medium filter's body, so the result is a plain tree that EF can translate.
        Expression<Func<Einzelschliessung, bool>> einzelschliessung = e => schliessmediumFilter.Invoke(e.Schliessmedium);
        einzelschliessung = einzelschliessung.Expand();

        // Each Lazy compiles its expression on first access to func only, so callers that use only
        // the expressions never compile.
        return (new WeakReference<Mandant>(mandant),
            (aktorZuBaustein, new Lazy<Func<AktorZuBerechtigungsgruppenbaustein, bool>>(aktorZuBaustein.Compile)),
            (aktorZuGruppe, new Lazy<Func<AktorZuBerechtigungsgruppe, bool>>(aktorZuGruppe.Compile)),
            (bausteinZuGruppe, new Lazy<Func<BerechtigungsgruppenbausteinZuBerechtigungsgruppe, bool>>(bausteinZuGruppe.Compile)),
            (gruppenschliessung, new Lazy<Func<Gruppenschliessung, bool>>(gruppenschliessung.Compile)),
            (einzelschliessung, new Lazy<Func<Einzelschliessung, bool>>(einzelschliessung.Compile)));
    }
}
