using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using blueControlAPI.Interface.General;

namespace blueControlAPI.Interface.DataManager;

/// <inheritdoc cref="ISupportsFilterText{TEntity}"/>
public interface ISupportsFilterText<TDataManager, TEntity, TFeldId> : ISupportsFilterText<TEntity>
    where TDataManager : ISupportsFilterText<TDataManager, TEntity, TFeldId>
    where TEntity : class
    where TFeldId : unmanaged
{
    /// <summary>
    /// Die reservierten Bezeichnungen für Felder, um deren Inhalte per Freitextfilterung auszuschließen.
    /// </summary>
    /// <param name="apiEnvironment">Die ApiEnvironment-Instanz, die die Liste beziehen soll.</param>
    static abstract IReadOnlySet<TFeldId> GetReserveFelderForTextFilter(IApiEnvironment apiEnvironment);

    /// <summary>
    /// Erstelle einen Filterausdruck anhand der Nutzereingabe für die der Liste der anzuzeigenden Datensätze.
    /// </summary>
    /// <param name="filterText">Die Eingabe des Nutzers, welche zur Filterung genutzte werden soll. Die Berücksichtigung der Nutzereingabe muss optional sein.</param>
    /// <param name="defaultExpression">Bestimmt, ob dieser Ausdruck als Standardfilter angewendet werden soll. True, wenn es sich um einen Standardfilter handelt, also immer angewendet wird. False, wenn es sich um einen sekundären Filter handelt, der nur auf Nutzeranfrage hin zur Filterung dazugefügt werden soll.</param>
    /// <param name="reserveFelder">Die reservierten Bezeichnungen für Felder, um deren Inhalte per Freitextfilterung auszuschließen. Parameter stammt typischerweise von <see cref="GetReserveFelderForTextFilter(IApiEnvironment)"/> und wird durchgereicht.</param>
    static abstract Expression<Func<TEntity, bool>> BuildFilterPredicateByText(string filterText, bool defaultExpression, IReadOnlySet<TFeldId> reserveFelder);
}

/// <inheritdoc cref="ISupportsFilterText{TEntity}"/>
public interface ISupportsFilterText<TEntity> : IBaseDataManager<TEntity>
    where TEntity : class
{
    /// <summary>
    /// Erstelle einen Filterausdruck anhand der Nutzereingabe für die der Liste der anzuzeigenden Datensätze.
    /// </summary>
    /// <param name="apiEnvironment">Das aktuell verwendete API-Environment, mit dem die API Anfrage von statten geht.</param>
    /// <param name="filterText">Die Eingabe des Nutzers, welche zur Filterung genutzte werden soll. Die Berücksichtigung der Nutzereingabe muss optional sein.</param>
    /// <param name="defaultExpression">Bestimmt, ob dieser Ausdruck als Standardfilter angewendet werden soll. True, wenn es sich um einen Standardfilter handelt, also immer angewendet wird. False, wenn es sich um einen sekundären Filter handelt, der nur auf Nutzeranfrage hin zur Filterung dazugefügt werden soll.</param>
    Expression<Func<TEntity, bool>> BuildFilterPredicateByText(IApiEnvironment apiEnvironment, string filterText, bool defaultExpression);
}
