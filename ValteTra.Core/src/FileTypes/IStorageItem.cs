/*
 * Exposes a read-only file suffix for an item that can be stored.
 */
using System;

namespace ValteTra.Core.FileTypes
{
    public interface IStorageItem
    {
        String Suffix { get; }
    }
}
