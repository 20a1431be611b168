namespace blueControlAPI.Worker.MasterData
{
    public static class BerechtigungsMatrix
    {
        // 10 Blöcke für 10.000 Aktoren
        private const int AnzahlMatrixBloecke = 10;
        /// <summary>
        /// The comment above promises room for 10,000 actors, but 10 blocks of 1024 allow actor
        /// numbers 0 to 10239.
        /// </summary>
        private const int AktorenProMatrixBlock = 1024;

        /// <summary>
        /// Informationen über die Lage des BerechtigungsMatrixBlocks des angegebenen Aktors.
        /// </summary>
        /// <param name="aktorNummer"> AktorNummer dessen Block gesucht wird </param>
        /// <returns> Block der gesuchten AnktorNummer </returns>
        public static BerechtigungsMatrixBlock? GetMatrixBlock(long aktorNummer)
        {
            // Prüfen auf legale AktorNummer
            if (aktorNummer < 0 || aktorNummer >= AnzahlMatrixBloecke * AktorenProMatrixBlock)
                return null;

            // The number is rounded down to a multiple of 1024. For example, actor 2500 gives
            // start 2048 and end 3071.
            var start = aktorNummer - (aktorNummer % AktorenProMatrixBlock);
            var end = start + AktorenProMatrixBlock - 1;

            return new BerechtigungsMatrixBlock(start, end);
        }
    }

    /// <summary>
    /// Klasse für Grenzen des angegebenen Aktors. <br />
    /// Der Block ist 1024 Byte groß.
    /// </summary>
    /// <param name="AktorIdStart"> Start der Nummerierung des BerechtigungsMatrixBlocks </param>
    /// <param name="AktorIdEnd"> Ende der Nummerierung des BerechtigungsMatrixBlocks </param>
    public record BerechtigungsMatrixBlock(long AktorIdStart, long AktorIdEnd) : IComparable<BerechtigungsMatrixBlock>
    {
        /// <summary>
        /// Orders blocks by start, then by end. Null sorts before any block.
        /// </summary>
        public int CompareTo(BerechtigungsMatrixBlock? other)
        {
            if (ReferenceEquals(this, other))
                return 0;
            if (other is null)
                return 1;

            var startVergleich = AktorIdStart.CompareTo(other.AktorIdStart);
            return startVergleich != 0 ? startVergleich : AktorIdEnd.CompareTo(other.AktorIdEnd);
        }
    }
}
