/*
 * Answers whether a requested number of bytes fits in the free space reported by
 * AndroidUtil.GetFreeDiskSpace.
 */
using UnityEngine;


public class StorageUtil
{
    static long GetAvailableStorage()
    {
        return AndroidUtil.GetFreeDiskSpace();
    }

    public static bool HasEnoughStorage(long value)
    {
        // A request of zero bytes is always reported as not enough, so a size that could not be
        // read blocks the caller.
        if (value == 0)
        {
            return false;
        }
        long availableBytes = GetAvailableStorage();
        return (availableBytes >= value);
    }
}
