/*
 * Identifies serial devices by vendor and product ID pairs. Record value equality compares both
 * IDs against the four static entries. The static overloads wrap raw IDs in a temporary record so
 * they can reuse the instance checks.
 */
namespace blueControlAPI.WebSerial.Connection
{
    public record SerialPortDeviceInfo(ushort VendorId, ushort ProductId)
    {
        public const ushort CytanexVendorId = 0x382F;

        public static SerialPortDeviceInfo Bea = new SerialPortDeviceInfo(CytanexVendorId, 0x1260);
        /// <summary>
        /// Unlike the other entries, this pair is written in decimal and does not use the shared
        /// vendor constant.
        /// </summary>
        public static SerialPortDeviceInfo BxpLinux = new SerialPortDeviceInfo(1027, 24597);
        public static SerialPortDeviceInfo ProgAdapterV3V4 = new SerialPortDeviceInfo(CytanexVendorId, 0x1250);
        public static SerialPortDeviceInfo ProgAdapterV0V1 = new SerialPortDeviceInfo(0x0483, 0x5740);

        public bool IsBea() => Equals(Bea);

        public bool IsProgrammieradapter() => Equals(ProgAdapterV3V4) || Equals(ProgAdapterV0V1);

        public bool IsProgrammiergeraet() => Equals(BxpLinux);

        public bool IsBlueEvoDevice() => IsProgrammiergeraet() || IsProgrammieradapter() || IsBea();

        public static bool IsBlueEvoDevice(ushort vendorId, ushort productId) =>
            new SerialPortDeviceInfo(vendorId, productId).IsBlueEvoDevice();

        /// <summary>
        /// This check is narrower than IsBlueEvoDevice. ProgAdapterV0V1 counts as a BlueEvo device
        /// but fails here, so only three of the four pairs pass.
        /// </summary>
        public bool IsSupportedBlueEvoDeviceForWebSerial() =>
            IsProgrammiergeraet() || Equals(ProgAdapterV3V4) || IsBea();

        public static bool IsSupportedBlueEvoDeviceForWebSerial(ushort vendorId, ushort productId) =>
            new SerialPortDeviceInfo(vendorId, productId).IsSupportedBlueEvoDeviceForWebSerial();
    }
}
