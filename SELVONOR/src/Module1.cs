/*
 * Keeps an owner block with a reference count in unmanaged memory, starting at one reference. Each
 * AddRef must be matched by a Release, and the last Release frees the block.
 */
using System;
using System.Runtime.InteropServices;

public struct TLSOwner
{
    public int RefCount;
}

public struct TLSStringList
{
}

public static unsafe class Module1
{
    public static TLSOwner* CreateLSOwner()
    {
        TLSOwner* pLSOwner = (TLSOwner*)Marshal.AllocHGlobal(sizeof(TLSOwner));
        pLSOwner->RefCount = 1;
        return pLSOwner;
    }

    public static void AddRefLSOwner(TLSOwner* pLSOwner)
    {
        pLSOwner->RefCount++;
    }

    // The owner's memory is freed when its last reference is dropped.
    public static void ReleaseLSOwner(TLSOwner* pLSOwner)
    {
        // Pre-decrement: a count of 2 drops to 1 and the block is kept, while a count of 1 drops
        // to 0 and the block is freed, after which the pointer must not be used.
        if (--pLSOwner->RefCount == 0)
        {
            Marshal.FreeHGlobal((IntPtr)pLSOwner);
        }
    }

    public static void FreeLSStringList(TLSStringList* pStringList)
    {
        Marshal.FreeHGlobal((IntPtr)pStringList);
    }
}
