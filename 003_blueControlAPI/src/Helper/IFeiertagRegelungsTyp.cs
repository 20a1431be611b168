using System;

namespace blueControlAPI.Helper;

/// <summary>
/// Adds the fields for rule-based holidays, where RegelungsTyp selects which of the nullable fields
/// apply.
/// </summary>
public interface IFeiertagRegelungsTyp : IFeiertag
{
    int? OsternTage { get; }
    DateTime? AbDatum { get; }
    int? AbDatumTage { get; }
    GlobalEnums.FeiertagRegelungsTypen? RegelungsTyp { get; }
    int? AbDatumWochentag { get; }
}
