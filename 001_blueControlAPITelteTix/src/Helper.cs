namespace blueControlAPI.WhComm {
    public static class Helper
    {
        /// <summary>
        /// Grows the repeated field's capacity to at least <paramref name="capacity"/>; a larger
        /// capacity is kept.
        /// </summary>
        public static void EnsureCapacity<T>(global::Google.Protobuf.Collections.RepeatedField<T> field, int capacity)
        {
            if (field.Capacity < capacity)
            {
                field.Capacity = capacity;
            }
        }
    }
}
