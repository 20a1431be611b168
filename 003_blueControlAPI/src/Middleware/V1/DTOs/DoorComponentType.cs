/*
 * Values are explicit and grouped by thousands: 1000s for the BE series, then 2000s, 3000s, 4000s
 * and 6000s. MK variants add 1 to their base, for example BE04MK is 1041. BE2115 is 1230 although
 * it is declared before BE22 at 1220.
 */
using blueControlAPI.Datamodell.DbModell;

namespace blueControlAPI.Middleware.V1.DTOs;

/// <summary>
/// Public equivalent of <see cref="TuerkomponentenArtTyp" />
/// </summary>
public enum DoorComponentType : int
{
    BE00 = 1000,
    BE01 = 1010,
    BE02 = 1020,
    BE04 = 1040,
    BE04MK = 1041,
    BE05 = 1050,

    BE11 = 1110,
    BE12 = 1120,
    BE14 = 1140,
    BE14MK = 1141,
    BE15 = 1150,
    BE21 = 1210,
    BE2115 = 1230,
    BE22 = 1220,

    BE61 = 1610,
    BE62 = 1620,
    BE65 = 1650,
    BE85 = 1850,

    BEOFTI = 2000,
    BEOFTE = 2001,
    BEOFTISD = 2002,
    BEOFTESD = 2003,
    BEOFTISR = 2004,
    BEOFTESR = 2005,

    BEDM = 3000,
    BEDR = 3100,
    BEDRFS = 3300,
    BEDS = 3200,

    BE80M41 = 4000,
    BE80M42 = 4100,

    BETATI = 6000,
    BETATE = 6001,
    
    BEONZK = 6100
}
