using System.Numerics;
using blueControlAPI.Datamodell;
using blueControlAPI.Datamodell.DbModell;
using blueControlAPI.Helper;
using blueControlAPI.Helper.Extensions;
using blueControlAPI.Interface.DataManager;
using blueControlAPI.Interface.General;
using blueControlAPI.Interface.Helper;
using blueControlAPI.Interface.Helper.Authentication;
using blueControlAPI.Interface.Helper.DependencyInjection;
using blueControlAPI.Resources.Localization;
using Microsoft.Extensions.Logging;
using static blueControlAPI.Helper.GlobalEnums;

namespace blueControlAPI.Datamodell
{
	/// <summary>
	/// Represents a class for holding relevant entity properties which are used for searching for and creating / updating corresponding entities of the <see cref="TDbEntity"/> type.
	/// Contains keys, relevants header names and getter and setter methods for all entity properties as well as additional static methods for 
	/// resolving the needed data (e.g. from the local database or the WH) from the <see cref="TEntitySetDTO"/> type.
	/// </summary>
	/// <typeparam name="TEntitySetDTO">A derivation of the <see cref="IEntityImportSetDTOBase"/> type which contains all required objects for 
	/// creating a new entity in the local database (either from a JSON string or from a WH request).</typeparam>
	/// <typeparam name="TFeldId">An enum type which represents the headers and IDs of them respectivley for usage in the frontend.</typeparam>
	public sealed class EntityProperties<TEntitySetDTO, TFeldId> : EntityProperties<TEntitySetDTO>
		where TFeldId : struct, IConvertible
	{
		/// <summary>
		/// Constructor of the EntityProperties class
		/// </summary>
		/// <param name="apiEnvironment">Service for accessing all application services and handling of the authenticated API user</param>
		public EntityProperties(IApiEnvironment apiEnvironment) : base(apiEnvironment) { }

		#region AddEntityProperty
		/// <summary>
		/// Converts the enum key to a ushort before storing it, so every TFeldId member needs an
		/// underlying value that fits in 0..65535. Properties.Add throws on a duplicate key, which
		/// means registering the same feldId twice fails at setup instead of silently replacing the
		/// first mapping.
		/// </summary>
		private void AddEntityProperty(TFeldId feldId, string headerField, EntityProperty entityProperty) =>
			Properties.Add(feldId.ToUInt16(null), new(headerField, entityProperty));
		#endregion

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> with the given ID and heading string to the existing dictionary.
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		public void AddEntityProperty(TFeldId feldId, string headerField, Func<TEntitySetDTO, Task<string>> getter, EntityPropertySetterAsync setter, PropertyTyp dtTyp = PropertyTyp.None)
		{
			// Every typed overload below funnels into this one, so each property ends up as a
			// string getter plus an async setter that reports whether the stored value changed.
			AddEntityProperty(feldId, headerField, new EntityProperty(getter, setter, dtTyp));
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> which is dependent on a BaseDataManager with the given ID and heading string to the existing dictionary.
		/// </summary>
		/// <typeparam name="TBaseDataManager">The <see cref="IBaseDataManager"/> the entity property is dependent on.</typeparam>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as long</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		public void AddForeignEntityProperty<TBaseDataManager>(TFeldId feldId, string headerField, Func<TEntitySetDTO, long?> getter, Action<TEntitySetDTO, long?> setter = null, PropertyTyp dtTyp = PropertyTyp.None)
			where TBaseDataManager : class, IBaseDataManager
		{
			AddEntityProperty(feldId, headerField,
				async dto =>
				{
					// The export shows the linked record's readable name instead of its numeric
					// id, resolved through the given base data manager.
					var bez = await WritePropIdAsBezeichnungAsync<TBaseDataManager>(getter(dto));
					return bez;
				},
				setter == null ? null :
				async (dto, bezeichnung, principal, withTransaction) =>
				{
					// The old id is captured before the setter runs, so the returned flag compares
					// the id before and after the name was resolved back to an id.
					var oldValue = getter(dto);
					setter(dto, await ReadPropBezeichnungAsLongIdAsync<TBaseDataManager>(bezeichnung, principal, withTransaction));
					// Lifted comparison of long?, so null to null reports no change while null to
					// a value or a value to null reports a change.
					return oldValue != getter(dto);
				}, dtTyp);
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> with the given ID and heading string to the existing dictionary.
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		public void AddEntityProperty(TFeldId feldId, string headerField, Func<TEntitySetDTO, string> getter, Action<TEntitySetDTO, string> setter = null, PropertyTyp dtTyp = PropertyTyp.None)
		{
			AddEntityProperty(feldId, headerField,
				dto => Task.FromResult(getter(dto)),
				setter == null ? null :
				(dto, v, _, _) =>
				{
					var oldValue = getter(dto);
					setter(dto, v);
					// Ordinal comparison, so a value that differs only in letter case counts as
					// changed.
					return Task.FromResult(!string.Equals(oldValue, getter(dto), StringComparison.Ordinal));
				}, dtTyp);
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> of a numeric type with the given ID and heading string to the existing dictionary.
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		public void AddEntityProperty<TValue>(TFeldId feldId, string headerField, Func<TEntitySetDTO, TValue?> getter, Action<TEntitySetDTO, TValue?> setter = null, PropertyTyp dtTyp = PropertyTyp.None)
			where TValue : struct, INumber<TValue>
		{
			AddEntityProperty(feldId, headerField,
				dto =>
				{
					var value = getter(dto);
					// Invariant culture keeps the decimal separator as a dot regardless of the
					// server culture, so 1234.5 exports as "1234.5" and not "1234,5". A null value
					// exports as null.
					return Task.FromResult<string>(value?.ToString(null, System.Globalization.CultureInfo.InvariantCulture));
				},
				setter == null ? null :
				async (dto, v, _, _) =>
				{
					var oldValue = getter(dto);
					// Blank or whitespace-only input clears the value. Any other text must parse
					// in invariant culture, and a parse failure or overflow exception propagates
					// to the caller.
					setter(dto, string.IsNullOrWhiteSpace(v) ? null : TValue.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
					return !Nullable.Equals(oldValue, getter(dto));
				}, dtTyp);
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> of a numeric not nullable type with the given ID and heading string to the existing dictionary.
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		public void AddEntityProperty<TValue>(TFeldId feldId, string headerField, Func<TEntitySetDTO, TValue> getter, Action<TEntitySetDTO, TValue?> setter = null, PropertyTyp dtTyp = PropertyTyp.None)
			where TValue : struct, INumber<TValue>
		{
			AddEntityProperty(feldId, headerField,
				dto =>
				{
					var value = getter(dto);
					return Task.FromResult<string>(value.ToString(null, System.Globalization.CultureInfo.InvariantCulture));
				},
				setter == null ? null :
				async (dto, v, _, _) =>
				{
					var oldValue = getter(dto);
					// Unlike the nullable overload, there is no blank check here. An empty or null
					// cell reaches TValue.Parse directly and throws.
					setter(dto, TValue.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
					// The non-nullable old value is lifted to Nullable, so the comparison matches
					// the nullable overload.
					return !Nullable.Equals<TValue>(oldValue, getter(dto));
				}, dtTyp);
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> of type <see cref="bool"/> where the given <see cref="PropertyTyp"/> differentiates if the value
		/// should either be null resp. not given, as "X" resp. empty or translated into an corresponding language in which case the headerField
		/// will change to a translation in the given language
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		/// <param name="dtTyp">Determines the different rules needed to export the bool value</param>
		public void AddEntityProperty(TFeldId feldId, string headerField, Func<TEntitySetDTO, bool?> getter, Action<TEntitySetDTO, bool?> setter, PropertyTyp dtTyp)
		{
			// Berechtigt exports only the two localized words. A null value exports as the "not
			// authorized" text, so null and false cannot be told apart on export.
			if (dtTyp is PropertyTyp.Berechtigt)
			{
				AddEntityProperty(feldId, headerField,
					dto =>
					{
						var value = getter(dto);
						return Task.FromResult<string>(value == true ? ApiEnvironment.Loc[L10n.Berechtigt] : ApiEnvironment.Loc[L10n.NichtBerechtigt]);
					},
					setter == null ? null :
					(dto, v, _, _) =>
					{
						var oldValue = getter(dto);
						// Any text other than the localized "authorized" word, compared without
						// regard to case, imports as false. Only a null cell keeps null.
						setter(dto, v == null ? null : string.Equals(v, ApiEnvironment.Loc[L10n.Berechtigt], StringComparison.OrdinalIgnoreCase));
						return Task.FromResult(oldValue != getter(dto));
					}, dtTyp);
			}
			else if (dtTyp is PropertyTyp.BerechtigtOrZustand)
			{
				// BerechtigtOrZustand adds a third state. Null exports as the localized status
				// text, so all three values survive a round trip.
				AddEntityProperty(feldId, headerField,
					dto =>
					{
						var value = getter(dto);
						return Task.FromResult<string>(value is null ? ApiEnvironment.Loc[L10n.EventCategory.Status] : value == true ? ApiEnvironment.Loc[L10n.Berechtigt] : ApiEnvironment.Loc[L10n.NichtBerechtigt]);
					},
					setter == null ? null :
					(dto, v, _, _) =>
					{
						var oldValue = getter(dto);
						bool? bVal = null;
						// Text matching neither localized word, including the status text itself,
						// imports as null.
						if (string.Equals(v, ApiEnvironment.Loc[L10n.Berechtigt], StringComparison.OrdinalIgnoreCase))
							bVal = true;
						else if (string.Equals(v, ApiEnvironment.Loc[L10n.NichtBerechtigt], StringComparison.OrdinalIgnoreCase))
							bVal = false;

						setter(dto, bVal);
						return Task.FromResult(oldValue != getter(dto));
					}, dtTyp);
			}
			else
				AddEntityProperty(feldId, headerField,
					dto =>
					{
						var value = getter(dto);
						// Default flag format: true exports as "X", while false and null both
						// export as an empty string.
						return Task.FromResult<string>(value == true ? "X" : "");
					},
					setter == null ? null :
					(dto, v, _, _) =>
					{
						var oldValue = getter(dto);
						// Only "x" or "X" imports as true. An empty cell imports as false, not
						// null, and only a null cell keeps null.
						setter(dto, v == null ? null : string.Equals(v, "X", StringComparison.OrdinalIgnoreCase));
						return Task.FromResult(oldValue != getter(dto));
					}, dtTyp);
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> of type <see cref="DateTime"/> the given <see cref="PropertyTyp"/> describes on which date resolution the 
		/// headerField should be and how the DateTime object needs to be localized
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		/// <param name="dtTyp">Needed for converting the <see cref="DateTime"/> object correctly before exporting and vice versa</param>
		public void AddEntityProperty(TFeldId feldId, string headerField, Func<TEntitySetDTO, DateTime?> getter, Action<TEntitySetDTO, DateTime?> setter, PropertyTyp dtTyp)
		{
			AddEntityProperty(feldId, headerField,
				dto =>
				{
					var maybeDate = getter(dto);
					if (maybeDate is DateTime date)
					{
						//do not handle any exceptions by DateConverter, let them forward to the caller
						var dtService = ApiEnvironment.ResolveService<IDateTimeHelper>();
						// The dtTyp passed in decides resolution and localization, so the same
						// dtTyp must be used on export and import for values to round-trip.
						return Task.FromResult(dtService.ConvertDateTimeToFrontendFormat(date, dtTyp));
					}
					else
						return Task.FromResult(string.Empty);
				},
				setter == null ? null :
				(dto, v, _, _) =>
				{
					var oldValue = getter(dto);
					// Both null and an empty string clear the date. A whitespace-only string is
					// handed to the converter instead.
					if (string.IsNullOrEmpty(v))
						setter(dto, null);
					else
					{
						//do not handle any exceptions by DateConverter, let them forward to the caller
						var dtService = ApiEnvironment.ResolveService<IDateTimeHelper>();
						setter(dto, dtService.ConvertDateTimeFromFrontendFormat(v, dtTyp));
					}
					// DateTime comparison looks at ticks only, so a value that differs only in
					// Kind is not reported as a change.
					return Task.FromResult(oldValue != getter(dto));
				}, dtTyp);
		}

		/// <summary>
		/// Adds an <see cref="EntityProperty"/> of type <see cref="byte[]"/> whose value is exported and imported as hexadecimal string
		/// </summary>
		/// <param name="feldId">The key of the entity property. Used to identify the entity property of corresponding table cells in the frontend.</param>
		/// <param name="headerField">The name of the table header. Used for named matching against the headers of the given exportable file</param>
		/// <param name="getter">Method which gets the required entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object as string</param>
		/// <param name="setter">Method which sets the required and converted given entity property defined through the key and belonging to the <see cref="IEntityImportSetDTOBase.TDbEntity"/> object. Has the out-parameter which indicates, wether the value of the entity property changes after setter has been run</param>
		public void AddEntityProperty(TFeldId feldId, string headerField, Func<TEntitySetDTO, byte[]> getter, Action<TEntitySetDTO, byte[]> setter, PropertyTyp dtTyp = PropertyTyp.None)
		{
			AddEntityProperty(feldId, headerField,
				dto =>
				{
					var value = getter(dto);
					// A null array exports as null, not as an empty string.
					return Task.FromResult<string>(value != null ? value.ToHexString() : null);
				},
				setter == null ? null :
				(dto, v, _, _) =>
				{
					var oldValue = getter(dto);
					// An empty string yields whatever FromHexString returns for an empty span.
					// Only a null cell sets null.
					setter(dto, v == null ? null : v.AsSpan().FromHexString());
					var newValue = getter(dto);
					// Arrays are compared by content, not by reference. null to null counts as
					// unchanged, null to a value or a value to null counts as changed, and
					// otherwise the bytes are compared element by element.
					return Task.FromResult(oldValue is null ? newValue is not null : newValue is null || !oldValue.AsSpan().SequenceEqual(newValue));
				}, dtTyp);
		}
	}
}
