/*
 * Wraps a stream and XORs each byte with the low byte of key XOR the byte's stream position, so
 * the same step encodes on write and decodes on read. Length, position, seek, flush and SetLength
 * pass straight through to the inner stream. The key is the seed XOR a fixed constant.
 */
using System;
using System.IO;

internal sealed class XorStream : es
{
	private readonly int key;

	private readonly Stream inner;

	public XorStream(Stream stream, int seed)
	{
		inner = stream;
		key = seed ^ -559030707;
	}

	internal Stream Inner()
	{
		return inner;
	}

	public override bool CanRead()
	{
		return Inner().CanRead;
	}

	public override bool CanSeek()
	{
		return Inner().CanSeek;
	}

	public override bool CanWrite()
	{
		return Inner().CanWrite;
	}

	public override void Flush2()
	{
		Inner().Flush();
	}

	public override long Length()
	{
		return Inner().Length;
	}

	public override long GetPosition()
	{
		return Inner().Position;
	}

	public override void Position(long value)
	{
		Inner().Position = value;
	}

	private byte Transform(byte value, uint position)
	{
		// Only the low 8 bits count: a key with low byte 0x10 at position 0x101 gives mask 0x11.
		byte mask = (byte)(key ^ (int)position);
		return (byte)(value ^ mask);
	}

	public override void Write2(byte[] buffer, int offset, int count)
	{
		uint position = (uint)GetPosition();
		// Encodes into a copy so the caller's buffer is left unchanged; the position is taken
		// first because the write advances it.
		byte[] array = new byte[count];
		for (uint i = 0u; i < count; i++)
		{
			array[i] = Transform(buffer[i + offset], position + i);
		}
		Inner().Write(array, 0, count);
	}

	public override int Read2(byte[] buffer, int offset, int count)
	{
		// The position is read before reading, and only the bytes actually read are decoded.
		uint position = (uint)GetPosition();
		int read = Inner().Read(buffer, offset, count);
		int end = offset + read;
		for (int i = offset; i < end; i++)
		{
			buffer[i] = Transform(buffer[i], position++);
		}
		return read;
	}

	public override long Seek2(long offset, int origin)
	{
		SeekOrigin seekOrigin;
		switch (origin)
		{
		case 0:
			seekOrigin = SeekOrigin.Begin;
			break;
		case 1:
			seekOrigin = SeekOrigin.Current;
			break;
		case 2:
			seekOrigin = SeekOrigin.End;
			break;
		default:
			throw new ArgumentException();
		}
		return Inner().Seek(offset, seekOrigin);
	}

	public override void SetLength2(long value)
	{
		Inner().SetLength(value);
	}
}
