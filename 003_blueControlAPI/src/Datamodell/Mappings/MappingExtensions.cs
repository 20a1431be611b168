using AutoMapper;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Middleware.V1.DTOs;
using System.Linq.Expressions;

namespace blueControlAPI.Datamodell.Mappings;

/// <summary>
/// Erweiterungsmethoden um die immer gleichen Mappingeinstellungen zu vereinfachen
/// </summary>
public static class MappingExtensions
{
	/// <summary>
	///	Zum setzen der allgemeinen Einstellungen von Datenbankobjekten zu DataTransferObjekten.
	/// Um die Erstell- / Änderungsdaten bei ReverseMaps nicht zu beihnflussen, werden die Werte
	/// nur im Forward Mapping gesetzt.
	/// Dieses ReverseMap setzten diese finalen Werten an ihre Ursprünglichen Orte zurück
	/// </summary>
	/// <typeparam name="TIn">DB Type</typeparam>
	/// <typeparam name="TOut">DTO Type</typeparam>
	/// <param name="mappingExpression">Zu verändernde</param>
	/// <returns>Veränderter Expression für weitere Anpassungen</returns>
	public static IMappingExpression<TOut, TIn> ReverseMapDTO<TIn, TOut>(
			this IMappingExpression<TIn, TOut> mappingExpression)
		where TIn : BaseDataFields
	{
		// Nur die Rückrichtung bekommt die Ignore-Regeln. Die Vorwärtsrichtung DB nach DTO bleibt
		// unverändert, damit die Trackingfelder weiterhin ins DTO übertragen werden.
		return mappingExpression
				.ReverseMap()
				.TrackingFelderIgnorieren()
			;
	}

	/// <summary>
	///	Zum setzen der allgemeinen Einstellungen von Datenbankobjekten zu DataTransferObjekten.
	/// Um die Erstell- / Änderungsdaten bei ReverseMaps nicht zu beihnflussen, werden die Werte
	/// nur im ReverseMapping wieder rückübertragen.
	/// </summary>
	/// <typeparam name="TIn">DB Type</typeparam>
	/// <typeparam name="TOut">DTO Type</typeparam>
	/// <param name="mappingExpression">Zu verändernde</param>
	/// <returns>Veränderter Expression für weitere Anpassungen</returns>
	public static IMappingExpression<TOut, TIn> ReverseMapMiddlewareDto<TIn, TOut>(
				this IMappingExpression<TIn, TOut> mappingExpression)
			where TIn : BaseDataFields
			where TOut : BaseDataFieldsDto
	{
		// Die Reihenfolge ist entscheidend: Das ForMember für ChangedAt muss vor ReverseMap auf
		// der Vorwärtsrichtung stehen. Danach liefert ReverseMap die Gegenrichtung, auf der die
		// Trackingfelder ignoriert werden, sodass ein ChangedAt aus dem DTO nie Geaendert
		// überschreibt.
		return mappingExpression
				.TrackingFelderMappenMiddlewareDto()
				.ReverseMap()
				.TrackingFelderIgnorieren()
			;
	}

	/// <summary>
	/// Zum mappen von TrackingFelder Geaendert (DB Model) nach ChangedAt (DTO).
	/// Dies muss nur einmal gemacht werden, beim einfachen ReverseMap bzw
	/// im ReverseMapMiddlewareDto (abhängig aktuell vom Mittelweare/Client)
	/// Egal wo Datum wieder rückübertragen wird (die Allgemeinen TrackingFelder),
	///	es muss ignoriert werden, damit keine Datum hin und her gemappt wird
	/// </summary>
	/// <typeparam name="TIn">DB Type</typeparam>
	/// <typeparam name="TOut">DTO Type</typeparam>
	/// <param name="mappingExpression">Zu verändernde</param>
	/// <returns>Veränderter Expression für weitere Anpassungen</returns>
	public static IMappingExpression<TIn, TOut> TrackingFelderMappenMiddlewareDto<TIn, TOut>(
			this IMappingExpression<TIn, TOut> mappingExpression)
		where TIn : BaseDataFields
		where TOut : BaseDataFieldsDto
	{
		// Gilt nur in Richtung DB nach DTO, weil die Namen Geaendert und ChangedAt abweichen und
		// AutoMapper sie nicht selbst zuordnet.
		return mappingExpression
				.ForMember(
						dto => dto.ChangedAt,
						options => options.MapFrom(entity => entity.Geaendert)
				);
	}

	/// <summary>
	/// Mappt ein Enum des DB Models auf das Enum des DTOs mit denselben Zahlenwerten (wie ein Cast),
	/// als Ausdruck, damit es auch in ProjectTo-Abfragen übersetzt wird.
	/// </summary>
	/// <param name="options">Die Member-Konfiguration des DTO-Members</param>
	/// <param name="sourceMember">Der Enum-Member des DB Models</param>
	public static void MapDtoEnumFrom<TSource, TDestination, TMember, TSourceMember>(
			this IMemberConfigurationExpression<TSource, TDestination, TMember> options,
			Expression<Func<TSource, TSourceMember>> sourceMember)
		=> options.MapFrom(Expression.Lambda<Func<TSource, TMember>>(
				Expression.Convert(sourceMember.Body, typeof(TMember)), sourceMember.Parameters));

	/// <summary>
	/// Bei Mappings zum DB Model werden hier die TrackingFelder des
	/// DB Models (Erstell- / Änderungsdaten und Benutzer) ignoriert,
	/// damit diese nicht aus dem Quellobjekt übernommen werden.
	/// </summary>
	/// <typeparam name="TIn">Quell Type</typeparam>
	/// <typeparam name="TOut">DB Type</typeparam>
	/// <param name="mappingExpression">Zu verändernde Expression/Mapping</param>
	/// <returns>Veränderter Expression für weitere Anpassungen</returns>
	public static IMappingExpression<TIn, TOut> TrackingFelderIgnorieren<TIn, TOut>(
			this IMappingExpression<TIn, TOut> mappingExpression)
		where TOut : BaseDataFields
	{
		// Alle vier Erstell- und Änderungsfelder werden übersprungen, damit sie beim Mapping auf
		// ein bestehendes Objekt ihre Werte behalten und nicht mit Werten aus dem Quellobjekt
		// überschrieben werden.
		return mappingExpression
				.ForMember(entity => entity.ErstelltBenutzerId, options => options.Ignore())
				.ForMember(entity => entity.Erstellt, options => options.Ignore())
				.ForMember(entity => entity.GeaendertBenutzerId, options => options.Ignore())
				.ForMember(entity => entity.Geaendert, options => options.Ignore())
			;
	}
}
