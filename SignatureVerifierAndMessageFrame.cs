/*
 * SignatureVerifier checks a signature by running the data and a salt through
 * RsaCodec.ProcessBlock with an RSA engine built from the public exponent 65537 and an embedded
 * modulus, then comparing the result with the given signature byte by byte. The engine is built
 * once, on the first Verify call, under a lock. MessageFrame is a separate holder for offset,
 * payload, timestamp and flags, read and written through get/set pairs.
 */
using System;
using System.Threading;

internal static class SignatureVerifier
{
	private static RsaEngine engine;

	private static bool initialized;

	private static readonly BigNumber exponent;

	private static readonly byte[] modulus;

	private static readonly object syncRoot;

	/// <summary>
	/// The static constructor runs before any member is used, so exponent and modulus are set
	/// before EnsureInitialized reads them.
	/// </summary>
	static SignatureVerifier()
	{
		SignatureVerifier.exponent = BigNumber.auk(65537uL);
		SignatureVerifier.modulus = SignatureVerifier.GetModulus();
		SignatureVerifier.syncRoot = new object();
	}

	/// <summary>
	/// Double-checked initialization: the first check skips the lock once the engine exists, and
	/// the second, under syncRoot, keeps two racing threads from both building it.
	/// </summary>
	private static void EnsureInitialized()
	{
		if (SignatureVerifier.initialized)
		{
			return;
		}
		Monitor.Enter(SignatureVerifier.syncRoot);
		try
		{
			if (!SignatureVerifier.initialized)
			{
				// BigNumber(1, modulus) reads the modulus bytes as a positive number.
				SignatureVerifier.engine = new RsaEngine(true, new RsaKeyParameters(false, new BigNumber(1, SignatureVerifier.modulus), SignatureVerifier.exponent), false);
				SignatureVerifier.initialized = true;
			}
		}
		finally
		{
			Monitor.Exit(SignatureVerifier.syncRoot);
		}
	}

	private static byte[] GetModulus()
	{
		// RSA public key modulus placeholder.
		return new byte[] { 0x00 };
	}

	/// <summary>
	/// A null signature or null data returns false before any engine work.
	/// </summary>
	public static bool Verify(object data, byte[] signature, ulong salt)
	{
		if (signature == null)
		{
			return false;
		}
		if (data == null)
		{
			return false;
		}
		SignatureVerifier.EnsureInitialized();
		byte[] expected = RsaCodec.ProcessBlock(data, salt, SignatureVerifier.engine);
		return SignatureVerifier.BytesEqual(signature, expected);
	}

	/// <summary>
	/// Different lengths give false at once; otherwise the first differing byte ends the loop. Both
	/// arrays must be non-null.
	/// </summary>
	private static bool BytesEqual(byte[] first, byte[] second)
	{
		if (first.Length != second.Length)
		{
			return false;
		}
		for (int i = 0; i < first.Length; i++)
		{
			if (first[i] != second[i])
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Dispatches a boxed int, uint, long or ulong to the matching overload; any other type throws
	/// InvalidOperationException.
	/// </summary>
	private static byte[] ToBytes(object value)
	{
		if (value is int)
		{
			return SignatureVerifier.ToBytes((int)value);
		}
		if (value is uint)
		{
			return SignatureVerifier.ToBytes((uint)value);
		}
		if (value is long)
		{
			return SignatureVerifier.ToBytes((long)value);
		}
		if (value is ulong)
		{
			return SignatureVerifier.ToBytes((ulong)value);
		}
		throw new InvalidOperationException();
	}

	/// <summary>
	/// Little-endian, least significant byte first: 0x01020304 gives 04 03 02 01.
	/// </summary>
	private static byte[] ToBytes(int value)
	{
		return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
	}

	private static byte[] ToBytes(uint value)
	{
		return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24) };
	}

	/// <summary>
	/// Eight bytes, little-endian, the same layout as the four-byte overloads.
	/// </summary>
	private static byte[] ToBytes(long value)
	{
		return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24), (byte)(value >> 32), (byte)(value >> 40), (byte)(value >> 48), (byte)(value >> 56) };
	}

	private static byte[] ToBytes(ulong value)
	{
		return new byte[] { (byte)value, (byte)(value >> 8), (byte)(value >> 16), (byte)(value >> 24), (byte)(value >> 32), (byte)(value >> 40), (byte)(value >> 48), (byte)(value >> 56) };
	}
}

/// <summary>
/// Stores frame fields with no validation; SetPayload keeps the given array reference rather than a
/// copy.
/// </summary>
internal sealed class MessageFrame : MessageBase
{
	private int offset;

	private byte[] payload;

	private long timestamp;

	private int flags;

	public MessageFrame()
	{
	}

	public int GetOffset()
	{
		return this.offset;
	}

	public void SetOffset(int value)
	{
		this.offset = value;
	}

	public byte[] GetPayload()
	{
		return this.payload;
	}

	public void SetPayload(byte[] value)
	{
		this.payload = value;
	}

	public long GetTimestamp()
	{
		return this.timestamp;
	}

	public void SetTimestamp(long value)
	{
		this.timestamp = value;
	}

	public int GetFlags()
	{
		return this.flags;
	}

	public void SetFlags(int value)
	{
		this.flags = value;
	}
}
