namespace blueControlAPI.Helper;

/// <summary>
/// Der Akkuzustand einer AktivIA (SE310)
/// </summary>
/// <param name="DateTimeUtc">Zeitpunkt dieses Akkustandes</param>
/// <param name="RestkapazitaetProzent">Restkapazität des Akkus in Prozent zum angebenen <paramref name="DateTimeUtc"/></param>
/// <param name="LadungNiedrig">Sollte eine niedrige Ladung angezeigt werden.</param>
/// <param name="Ladezyklen">Anzahl der Ladezyklen die der Akku vollzogen hat.</param>
public record AktivschluesselAkkuzustand(DateTime? DateTimeUtc, byte RestkapazitaetProzent, bool LadungNiedrig, uint Ladezyklen);
