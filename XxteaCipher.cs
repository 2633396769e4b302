/*
 * Encrypts a byte range in place with XXTEA. The bytes become little-endian 32-bit words and the
 * key is zero-padded to 16 bytes and read as four words. The words are then mixed, and the result
 * is written back over the same range. Only encryption is provided.
 */
using System;

internal static class XxteaCipher
{
	/// <summary>
	/// XXTEA mixing step; + binds tighter than ^, so the two sums are joined by ^.
	/// </summary>
	private static uint Mix(uint sum, uint y, uint z, int p, uint e, uint[] key)
	{
		return ((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4)) ^ (sum ^ y) + (key[(p & 3) ^ (int)e] ^ z);
	}

	internal static void Encrypt(byte[] data, int offset, int length, byte[] key)
	{
		// An empty array returns at once, even with a null key; otherwise the length must be a
		// multiple of 4, at least 8, and fit after offset.
		if (data.Length == 0)
		{
			return;
		}
		if (offset + length > data.Length || length % 4 != 0 || length < 8)
		{
			throw new ArgumentException(StringTable.Get(1012127322));
		}
		// A key longer than 16 bytes is rejected, and shorter keys are padded with zero bytes.
		if (key == null || key.Length > 16)
		{
			throw new ArgumentNullException(StringTable.Get(1012127319));
		}
		uint[] block = new uint[length / 4];
		ToUInt32Array(data, offset, length, block, 0);
		uint[] keyWords = new uint[4];
		byte[] keyBytes = new byte[16];
		Array.Copy(key, keyBytes, key.Length);
		ToUInt32Array(keyBytes, 0, keyBytes.Length, keyWords, 0);
		EncryptBlock(block, keyWords);
		ToByteArray(block, 0, block.Length, data, offset);
	}

	private static void EncryptBlock(uint[] block, uint[] key)
	{
		int p;
		int last = block.Length - 1;
		if (last < 1)
		{
			return;
		}
		uint z = block[last];
		uint sum = 0u;
		uint y;
		// Fewer words get more rounds: 2 words give 6 + 52/2 = 32, while 16 words give 6 + 3 = 9.
		int rounds = 6 + 52 / (last + 1);
		while (0 < rounds--)
		{
			sum += 2654435769u;
			uint e = (sum >> 2) & 3u;
			for (p = 0; p < last; p++)
			{
				y = block[p + 1];
				// Each word is updated from its right neighbour and the freshly updated word to
				// its left; the last word wraps round to use block[0].
				z = block[p] += Mix(sum, y, z, p, e, key);
			}
			y = block[0];
			z = block[last] += Mix(sum, y, z, p, e, key);
		}
	}

	private static uint[] ToUInt32Array(byte[] data, int offset, int length, uint[] target, int targetOffset)
	{
		if (offset + length > data.Length)
		{
			throw new ArgumentException();
		}
		int count = length / 4;
		if (targetOffset + count > target.Length)
		{
			throw new ArgumentException();
		}
		int end = offset + length;
		for (int i = offset; i < end; i += 4)
		{
			target[targetOffset + (i - offset) / 4] = data[i] | (uint)data[i + 1] << 8 | (uint)data[i + 2] << 16 | (uint)data[i + 3] << 24;
		}
		return target;
	}

	private static void ToByteArray(uint[] array, int offset, int length, byte[] data, int dataOffset)
	{
		if (offset + length > array.Length)
		{
			throw new ArgumentException();
		}
		int count = length * 4;
		if (dataOffset + count > data.Length)
		{
			throw new ArgumentException();
		}
		int end = dataOffset + count;
		for (int i = dataOffset; i < end; i += 4)
		{
			uint word = array[(i - dataOffset) / 4 + offset];
			data[i] = (byte)word;
			data[i + 1] = (byte)(word >> 8);
			data[i + 2] = (byte)(word >> 16);
			data[i + 3] = (byte)(word >> 24);
		}
	}
}
