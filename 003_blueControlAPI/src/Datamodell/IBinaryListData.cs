/*
 * Extends IData with a static abstract GetBinaryLength that each implementing type must supply,
 * callable through a type parameter without an instance.
 */
using blueControlAPI.Resources.ApiStructs;

namespace blueControlAPI.Datamodell;

public interface IBinaryListData : IData
{
    abstract static int GetBinaryLength();
}
