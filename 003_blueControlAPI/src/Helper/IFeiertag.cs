using System;

namespace blueControlAPI.Helper;

/// <summary>
/// A holiday definition. GueltigVon is required, while GueltigBis and FestDatum may be null.
/// </summary>
public interface IFeiertag
{
    bool? UnbegrenztGueltig { get; }
    DateTime GueltigVon { get; }
    DateTime? GueltigBis { get; }
    DateTime? FestDatum { get; }
    long Id { get; }
    string Bezeichnung { get; }
}
