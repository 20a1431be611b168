namespace blueControlAPI.Helper
{
    /// <summary>
    /// What a struct offers the <see cref="StructHelper"/> beyond its own layout.
    /// </summary>
    public enum StructHelperSupport
    {
        /// <summary>The struct is an entry of a binary list (<see cref="blueControlAPI.Datamodell.IBinaryListData"/>).</summary>
        BinaryListData,
    }

    /// <summary>
    /// Marks a struct with the <see cref="StructHelperSupport"/> it offers.
    /// </summary>
    [AttributeUsage(AttributeTargets.Struct)]
    public sealed class StructHelperBehaviorAttribute(StructHelperSupport support) : Attribute
    {
        public StructHelperSupport Support { get; } = support;
    }
}
