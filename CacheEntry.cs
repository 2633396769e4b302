/*
 * Holds a byte slice (array, offset, length) and a creation time set one tick past UtcNow when the
 * entry is built.
 */
using System;

internal sealed class CacheEntry
{
	internal byte[] data;

	internal int offset;

	internal int length;

	internal DateTime createdAt = DateTime.UtcNow.AddTicks(1L);
}
