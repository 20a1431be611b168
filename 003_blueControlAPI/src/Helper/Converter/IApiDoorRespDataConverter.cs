/*
 * Stores door responses as byte arrays through an Entity Framework Core value converter, using the
 * same layout as the command converter: a two-byte little-endian command code, then the response
 * payload. Loading reads the code and lets DataParser rebuild the response from the rest. A span
 * overload, also offered as an extension on the code, takes the code separately and passes
 * bytesRead back from DataParser.
 */
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using System.Buffers.Binary;
using blueControlAPI.Resources.ApiStructs.Door.CmdList;

namespace blueControlAPI.Helper.Converter
{
    // ReSharper disable once UnusedType.Global
    internal sealed class IApiDoorRespDataConverter : ValueConverter<IApiDoorRespData, byte[]>
    {
        // ReSharper disable once SuggestBaseTypeForParameterInConstructor
        public IApiDoorRespDataConverter() : base(data => ConvertToBytes(data), data => ConvertToRespData(data))
        { }

        public static byte[] ConvertToBytes(IApiDoorRespData respData)
        {
            // A payload of GetBinaryLength 3 gives a 5-byte array, with the code in bytes 0–1.
            var resultData = new byte[sizeof(ushort) + respData.GetBinaryLength()];

            var cmdSpan = resultData.AsSpan(start: 0, length: sizeof(ushort));
            BinaryPrimitives.WriteUInt16LittleEndian(cmdSpan, respData.GetCmdCode());

            var dataSpan = resultData.AsSpan(start: sizeof(ushort));
            respData.ToSpan(dataSpan);

            return resultData;
        }

        public static IApiDoorRespData ConvertToRespData(byte[] bytes)
        {
            // Input shorter than two bytes makes AsSpan throw ArgumentOutOfRangeException.
            var cmdCode = BinaryPrimitives.ReadUInt16LittleEndian(bytes.AsSpan(start: 0, length: sizeof(ushort)));
            return DataParser.ParseRespData(cmdCode, bytes.AsSpan(start: sizeof(ushort)));
        }

        /// <summary>
        /// Here the data carries no code prefix; the code is supplied by the caller.
        /// </summary>
        public static IApiDoorRespData ConvertToRespData(ushort cmdCode, ReadOnlySpan<byte> data, out int bytesRead)
            => DataParser.ParseRespData(cmdCode, data, out bytesRead);
    }

    /// <summary>
    /// The response parsing in the form callers use it: as an extension method on the command code.
    /// </summary>
    internal static class IApiDoorRespDataConverterExtensions
    {
        public static IApiDoorRespData ConvertToRespData(this ushort cmdCode, ReadOnlySpan<byte> data, out int bytesRead)
            => IApiDoorRespDataConverter.ConvertToRespData(cmdCode, data, out bytesRead);
    }
}
