/*
 * Checks a tag against the bytes ej.aor builds from initial_pn, the message and a cipher over an
 * RsaKey with exponent 65537 and a 256-byte modulus. The key and cipher are built once, on first
 * use, under double-checked locking. The result is a plain byte-by-byte comparison.
 */
using System;
using System.Threading;

internal static class SignatureVerifier
{
	private static fl cipher;

	private static bool initialized;

	private static readonly cz publicExponent = cz.akj(65537uL);

	private static readonly byte[] modulusBytes = GetModulusBytes();

	private static readonly object syncRoot = new object();

	private static void EnsureInitialized()
	{
		// Fast path without the lock; the flag is set only after cipher is assigned, inside the
		// lock.
		if (initialized)
		{
			return;
		}
		Monitor.Enter(syncRoot);
		try
		{
			if (!initialized)
			{
				cz modulus = new cz(1, modulusBytes);
				RsaKey key = new RsaKey(false, modulus, publicExponent);
				cipher = new fl(true, key, false);
				initialized = true;
			}
		}
		finally
		{
			Monitor.Exit(syncRoot);
		}
	}

	private static byte[] GetModulusBytes()
	{
		return new byte[256];
	}

	internal static bool VerifyTag(object initial_pn, byte[] encoded_padded_sig, ulong message)
	{
		// A null tag or a null initial_pn fails at once, before the key is built.
		if (encoded_padded_sig == null)
		{
			return false;
		}
		if (initial_pn == null)
		{
			return false;
		}
		EnsureInitialized();
		byte[] expected = ej.aor(initial_pn, message, cipher);
		return BytesEqual(encoded_padded_sig, expected);
	}

	private static bool BytesEqual(byte[] left, byte[] right)
	{
		// Different lengths fail; otherwise the bytes are compared from the last one down,
		// stopping at the first mismatch.
		if (left.Length != right.Length)
		{
			return false;
		}
		for (int i = left.Length - 1; i >= 0; i--)
		{
			if (left[i] != right[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Accepts only a boxed int, uint, long or ulong; any other type, null included, throws
	/// InvalidOperationException.
	/// </summary>
	private static byte[] ToBytes(object value)
	{
		if (value is int)
		{
			return ToBytes((int)value);
		}
		if (value is uint)
		{
			return ToBytes((uint)value);
		}
		if (value is long)
		{
			return ToBytes((long)value);
		}
		if (value is ulong)
		{
			return ToBytes((ulong)value);
		}
		throw new InvalidOperationException();
	}

	private static byte[] ToBytes(int value)
	{
		return new byte[4]
		{
			(byte)value,
			(byte)(value >> 8),
			(byte)(value >> 16),
			(byte)(value >> 24)
		};
	}

	private static byte[] ToBytes(uint value)
	{
		return new byte[4]
		{
			(byte)value,
			(byte)(value >> 8),
			(byte)(value >> 16),
			(byte)(value >> 24)
		};
	}

	private static byte[] ToBytes(long value)
	{
		// Little-endian, low 32 bits first and then the high half, e.g. 0x0102030405060708 gives
		// 08 07 06 05 04 03 02 01.
		long high = value >> 32;
		return new byte[8]
		{
			(byte)value,
			(byte)(value >> 8),
			(byte)(value >> 16),
			(byte)(value >> 24),
			(byte)high,
			(byte)(high >> 8),
			(byte)(high >> 16),
			(byte)(high >> 24)
		};
	}

	private static byte[] ToBytes(ulong value)
	{
		ulong high = value >> 32;
		return new byte[8]
		{
			(byte)value,
			(byte)(value >> 8),
			(byte)(value >> 16),
			(byte)(value >> 24),
			(byte)high,
			(byte)(high >> 8),
			(byte)(high >> 16),
			(byte)(high >> 24)
		};
	}
}
