	using System;
	using System.Text;
	using System.IO;			

	/// <summary>
	/// Reads primitive values from a stream.
	/// </summary>	
	internal sealed class PrimitiveReader : IDisposable {
		private Stream _stream;
		private byte[] _bytes;
		Decoder _decoder;
		private byte[] _charBytes;
		private char[] _singleChar;
		private char[] _charBuffer;
		private int _maxCharsSize;  // From MaxCharsSize
		private bool _2BytesPerChar;
		private bool _isMemoryStream; // "do we sit on a memory stream?" for faster access
		byte[] _buffer;
		System.IO.MemoryStream _tRecordMemoryStream;
		System.IO.BinaryReader _tRecordBinaryReader;


		/// <summary>
		/// Allows a PrimitiveReader to be created for a specific Stream.
		/// </summary>
		/// <param name="input">The input to read data from.</param>
		public PrimitiveReader (Stream input) : this(input, new UTF8Encoding()) {}

		/// <summary>
		/// Allows a PrimitiveReader to be created for a specific Stream with a specific encoding.
		/// </summary>
		/// <param name="input">The input to read data from.</param>
		/// <param name="encoding">The encoding to use.</param>
		private PrimitiveReader (Stream input, Encoding encoding) {
			if (input == null) {
				throw new ArgumentNullException();
			}

			if (encoding == null) {
				throw new ArgumentNullException();
			}

			if (!input.CanRead) {
				throw new ArgumentException();
			}

			this._stream = input;
			this._decoder = encoding.GetDecoder();
			
			// This is the most chars 128 bytes can decode to, which sizes _charBuffer so a full
			// 128-byte chunk in ReadString always fits.
			this._maxCharsSize = encoding.GetMaxCharCount(0x80);
			
			int minBufferSize = encoding.GetMaxByteCount(1);  
			// At least 16 bytes, so that EnsureNBytes(16) for ReadDecimal fits in _bytes.
			if (minBufferSize < 16) {
				minBufferSize = 16;
			}
			this._bytes = new byte[minBufferSize];
			// _charBuffer and _singleChar are lazily intialized.

			this._charBuffer = null;
			this._charBytes = null;
			// Only UnicodeEncoding counts as two bytes per char; the public constructor always
			// passes UTF8Encoding, so this is false there.
			this._2BytesPerChar = encoding is UnicodeEncoding;
			// Only a FastMemoryStream enables the direct-buffer paths in InternalReadChars and
			// ReadInt32.
			this._isMemoryStream = this._stream is FastMemoryStream;
		}

		/// <summary>
		/// Gets the stream where the data is read from.
		/// </summary>
		public Stream GetSource() {
			return this._stream;
		}

		/// <summary>
		/// Closes the reader and the stream it uses.
		/// </summary>
		public void Close() {
			this.Close(true);
		}
		
		/// <summary>
		/// Closes the reader and optionally the stream it uses.
		/// </summary>
		/// <param name="closeStream">true to close the stream, false to leave the stream open.</param>
		private void Close(bool closeStream) {
			// _stream is cleared before Dispose and every buffer is dropped, so a later read fails
			// in EnsureReady and a second Close does nothing.
			if (closeStream) {
				Stream tmpStream = this._stream;
				this._stream = null;
				if (tmpStream != null) {
					tmpStream.Dispose();
				}
			}
			this._stream = null;
			this._bytes = null;
			this._decoder = null;
			this._charBytes = null;
			this._singleChar = null;
			this._charBuffer = null;
		}

		void IDisposable.Dispose() {
			this.Close(true);
		}

		/// <summary>
		/// Peeks at the next character in the stream but does not move forward the cursor.
		/// </summary>
		/// <returns>The next character, or -1 if the stream cannot seek or is at its end.</returns>
		public int Peek() {
			this.EnsureReady();
			if (!this._stream.CanSeek) {
				return -1;
			}
			// The position is restored after reading, which is why Peek works only on seekable
			// streams.
			long oldPos = this._stream.Position;
			int @return = this.ReadCharCode();
			this._stream.Position = oldPos;
			return @return;			
		}


		/// <summary>
		/// Reads the next character from the stream and advances the cursor.
		/// </summary>
		/// <returns>The next character, or -1 at the end of the stream.</returns>
		public int ReadCharCode() {
			this.EnsureReady();
			return this.InternalReadOneChar();
		}

		/// <summary>
		/// Reads a boolean value from the stream.
		/// </summary>
		/// <returns>The boolean that was read.</returns>
		public bool ReadBoolean() {
			this.EnsureReady();
			this.EnsureNBytes(1);
			return this._bytes[0] != 0;
		}

		/// <summary>
		/// Reads a byte from the stream.
		/// </summary>
		/// <returns>The byte that was read.</returns>
		public byte ReadByte() {
			this.EnsureReady();
			int value = this._stream.ReadByte();
			if (value == -1) {
				throw new Exception();
			}
			return (byte) value;
		}

		/// <summary>
		/// Reads a signed byte from the stream.
		/// </summary>
		/// <returns>The signed byte that was read.</returns>
		public sbyte ReadSByte() {
			this.EnsureReady();
			this.EnsureNBytes(1);
			return (sbyte) this._bytes[0];
		}

		/// <summary>
		/// Reads a character from the stream using the current encoding and advances the stream cursor.
		/// </summary>
		/// <returns>The character that was read.</returns>
		public char ReadChar() {
			int value = this.ReadCharCode();
			if (value == -1) {
				throw new Exception();
			}
			return (char) value;
		}

		/// <summary>
		/// Builds a decimal value from its four 32-bit parts.
		/// </summary>
		/// <returns>The decimal that was built.</returns>
		private static Decimal ToDecimal(int lo, int mid, int hi, int flags) {
			// Bit 31 of flags is the sign and bits 16 to 23 are the scale. For example, 1.5m has
			// lo = 15 and flags = 0x00010000 (scale 1). The decimal constructor throws for a scale
			// above 28.
			bool isNegative = (flags & (1 << 31)) != 0;
			byte scale = (byte) (flags >> 16);
			return new decimal(lo, mid, hi, isNegative, scale);
		}

		/// <summary>
		/// Converts a 16 byte buffer to a decimal value.
		/// </summary>
		/// <param name="val">A 16 byte buffer containing the decimal value.</param>
		/// <returns>The decimal that was read.</returns>
		internal static Decimal ToDecimal(byte[] val) {
			// val must hold at least 16 bytes, read as four little-endian ints: lo, mid, hi,
			// flags.
			int lo = val[0] | val[1] << 8 | val[2] << 16 | val[3] << 24;
			int mid = val[4] | val[5] << 8 | val[6] << 16 | val[7] << 24;
			int hi = val[8] | val[9] << 8 | val[10] << 16 | val[11] << 24;
			int flags = val[12] | val[13] << 8 | val[14] << 16 | val[15] << 24;
			return ToDecimal(lo, mid, hi, flags);
		}

		/// <summary>
		/// Reads a string from the stream.
		/// </summary>
		/// <returns>The string that was read.</returns>
		public string ReadString() {
			int currPos;
			int n;
			int stringLength;
			int readLength;
			int charsRead;

			this.EnsureReady();

			// The prefix counts bytes, not chars. A value of 0 gives an empty string, and a
			// negative value is rejected.
			stringLength = this.Read7BitEncodedInt();
			if (stringLength < 0) {
				throw new IOException();
			}

			if (stringLength == 0) {
				return "";
			}

			if (this._charBytes == null) {
				this._charBytes = new byte[128];
			}
			
			if (this._charBuffer == null) {
				this._charBuffer = new char[this._maxCharsSize];
			}

			StringBuilder sb = null;
			currPos = 0;
			do {
				readLength = ((stringLength - currPos) > 128) ? 128 : (stringLength - currPos);

				// Stream.Read may return fewer bytes than asked, so the loop advances by n; a
				// return of 0 before the full length arrives throws.
				n = this._stream.Read(this._charBytes, 0, readLength);
				if (n == 0) {
					throw new Exception();
				}

				// The decoder keeps state between chunks, so a multi-byte character split across a
				// 128-byte boundary is completed on the next pass.
				charsRead = this._decoder.GetChars(this._charBytes, 0, n, this._charBuffer, 0);

				// When the whole string arrives in one read, no StringBuilder is needed.
				if (currPos == 0 && n == stringLength) {
					return new String(this._charBuffer, 0, charsRead);
				}

				if (sb == null) {
					sb = new StringBuilder(stringLength); // Actual string length in chars may be smaller.
				}

				sb.Append(this._charBuffer, 0, charsRead);
				currPos = currPos + n;
			} while (currPos < stringLength);

			return sb.ToString();
		}

		/// <summary>
		/// Reads a number of characters from the current input and returns the result within the given char buffer.
		/// </summary>
		/// <param name="buffer">The buffer where the result should be written to.</param>
		/// <param name="index">The location in the buffer where the first character should be placed.</param>
		/// <param name="count">The amount of characters to read.</param>
		/// <returns>The amount of characters that were actually read.</returns>
		public int Read(char[] buffer, int index, int count) {
			if (buffer == null) {
				throw new ArgumentNullException("buffer", "ArgumentNull_Buffer");
			}
			if (index < 0) {
				throw new ArgumentOutOfRangeException();
			}
			if (count < 0) {
				throw new ArgumentOutOfRangeException();
			}
			if ((buffer.Length - index) < count) {
				throw new ArgumentException();
			}
			
			this.EnsureReady();
			return this.InternalReadChars(buffer, index, count);
		}

		private int InternalReadChars(char[] buffer, int index, int count) {
			int charsRead = 0;
			int numBytes = 0;
			int charsRemaining = count;

			if (this._charBytes == null) {
				this._charBytes = new byte[128];
			}

			while (charsRemaining > 0) {
				// The byte request starts at one byte per char (two for UnicodeEncoding) and is
				// capped at 128, the size of _charBytes.
				numBytes = charsRemaining;
				if (this._2BytesPerChar) {
					numBytes <<= 1;
				}
				if (numBytes > 128) {
					numBytes = 128;
				}

                if (this._isMemoryStream) {
					FastMemoryStream memoryStream = (FastMemoryStream)this._stream;

					// The position is taken before InternalEmulateRead, so decoding starts at the
					// first byte that call reports.
					int position = memoryStream.InternalGetPosition();
					numBytes = memoryStream.InternalEmulateRead(numBytes);

					// Make sure we got some bytes to read
					if (numBytes == 0) {
						// Returns the number of chars produced so far when no bytes remain.
						return (count - charsRemaining);
					}

					// Decode directly from the memory stream's buffer.
					charsRead = this._decoder.GetChars(memoryStream.InternalGetBuffer(), position, numBytes,
								buffer, index);	
				} else {
					numBytes = this._stream.Read(this._charBytes, 0, numBytes);

					// Make sure we got some bytes to read
					if (numBytes == 0) {
						// return however many characters we did read
						return (count - charsRemaining);
					}
					
					charsRead = this._decoder.GetChars(this._charBytes, 0, numBytes,
								buffer, index);	
				}

				charsRemaining -= charsRead;
				index += charsRead;
			}

			return count;
		}

		private int InternalReadOneChar() {
			int charsRead = 0;
			int numBytes = 0;
			long posSav = 0;
			if (this._stream.CanSeek) {
				posSav = this._stream.Position;
			}

			if (this._charBytes == null) {
				this._charBytes = new byte[128];
			}
			if (this._singleChar == null) {
				this._singleChar = new char[1];
			}

			// Bytes go to the decoder one at a time (two for UnicodeEncoding) until it emits a
			// char, so a multi-byte UTF-8 character takes several passes. End of stream returns -1
			// even if some of that character's bytes were already consumed.
			while (charsRead == 0) {
				numBytes = 1;
				
				if (this._2BytesPerChar) {
					numBytes = 2;
				}

                int tmpByte = this._stream.ReadByte();
                this._charBytes[0] = (byte)tmpByte;
				if (tmpByte == -1) {
					numBytes = 0;
				}
					
				if (numBytes == 2) {
                    tmpByte = this._stream.ReadByte();
					this._charBytes[1] = (byte)tmpByte;
					if (tmpByte == -1) {
						numBytes=1;
					}
				}
					
				if (numBytes == 0) {
					return -1;
				}

				try {
					charsRead = this._decoder.GetChars(this._charBytes, 0, numBytes, this._singleChar, 0);
				} catch {
					// Move the stream back to where reading started before rethrowing.
					if (this._stream.CanSeek) {
						this._stream.Seek(posSav - this._stream.Position, SeekOrigin.Current);
					}
					throw;
				}
			}

            return this._singleChar[0];
		}

		/// <summary>
		/// Reads a specific number of characters from the buffer.
		/// </summary>
		/// <param name="count">The number of characters to read.</param>
		/// <returns>The buffer that was read.</returns>
		public char[] ReadChars(int count) {
			this.EnsureReady();

			if (count < 0) {
				throw new ArgumentOutOfRangeException();
			}

			char[] chars = new char[count];
			int n;
			n = this.InternalReadChars(chars, 0, count);
			if (n != count) {
				char[] copy = new char[n];
				// BlockCopy counts bytes, so n chars span 2 * n bytes.
				Buffer.BlockCopy(chars, 0, copy, 0, 2 * n); // sizeof(char)
				chars = copy;
			}
			return chars;
		} /* ReadChars */

		/// <summary>
		/// Reads a number of bytes from the current input and returns the result within the given byte buffer.
		/// </summary>
		/// <param name="buffer">The buffer where the result should be written to.</param>
		/// <param name="index">The location in the buffer where the first byte should be placed.</param>
		/// <param name="count">The amount of bytes to read.</param>
		/// <returns>The amount of bytes that were actually read.</returns>
		public int Read(byte[] buffer, int index, int count) {
			if (buffer == null)
				throw new ArgumentNullException();
			if (index < 0)
				throw new ArgumentOutOfRangeException();
			if (count < 0)
				throw new ArgumentOutOfRangeException();
			if ((buffer.Length - index) < count)
				throw new ArgumentException();
			this.EnsureReady();
			return this._stream.Read(buffer, index, count);
		}

		/// <summary>
		/// Close sets _stream to null, and every public read except the memory-stream branch of
		/// ReadInt32 checks it here first.
		/// </summary>
		private void EnsureReady() {
			if (this._stream == null) {
				throw new Exception();
			}
		}

		/// <summary>
		/// Reads a specific number of bytes from this instance.
		/// </summary>
		/// <param name="count">The number of bytes to read.</param>
		/// <returns>The bytes that were read.</returns>
		public byte[] ReadBytes(int count) {
			if (count < 0) {
				throw new ArgumentOutOfRangeException();
			}

			this.EnsureReady();
				
			byte[] buffer = new byte[count];
			int numRead = 0;
			do {
				// count shrinks as bytes arrive, so each Read asks only for what is still missing;
				// a short total is trimmed below.
				int n = this._stream.Read(buffer, numRead, count);
				if (n == 0) {
					break;
				}
				numRead += n;
				count -= n;
			} while (count > 0);

			if (numRead != buffer.Length) {
				// Trim array.  This should happen on EOF & possibly net streams.
				byte[] copy = new byte[numRead];
				Buffer.BlockCopy(buffer, 0, copy, 0, numRead);
				buffer = copy;
			}
			return buffer;
		}

		private void EnsureNBytes(int numBytes) {
			this.EnsureReady();

			int totalRead = 0;
			int numRead = 0;
			if (numBytes == 1) {
				numRead = this._stream.ReadByte();
				if (numRead == -1) {
					throw new Exception();
				}
				this._bytes[0] = (byte) numRead;
			} else {
				do {
					// Stream.Read can return fewer bytes than requested, so this loops until
					// numBytes are in _bytes; end of stream throws.
					numRead = this._stream.Read(this._bytes, totalRead, numBytes - totalRead);
					if (numRead == 0) {
						throw new Exception();
					}
					totalRead = totalRead + numRead;
				} while (totalRead < numBytes);
			}
		}

		/// <summary>
		/// Each byte carries 7 value bits, lowest group first, and a set high bit means another
		/// byte follows. For example, 0xAC 0x02 gives 0x2C | (0x02 &lt;&lt; 7) = 300. The fifth
		/// byte lands at shift 28, so only its low four bits survive, and a result with the top bit
		/// set comes back negative.
		/// </summary>
		internal int Read7BitEncodedInt() {
			// Read out an Int32 7 bits at a time.  The high bit
			// of the byte when on means to continue reading more bytes.
			int count = 0;
			int shift = 0;
			byte b;
			do {

				// Check for a corrupted stream.  Read a max of 5 bytes.
				if (shift == 5 * 7)  { // 5 bytes max per Int32, shift += 7
					throw new FormatException();
				}

				// ReadByte handles end of stream cases for us.
				b = this.ReadByte();
				count |= (b & 0x7F) << shift;
				shift += 7;
			} while ((b & 0x80) != 0);
			return count;
		}

		/// <summary>
		/// Reads a 4 byte signed integer from the stream.
		/// </summary>
		/// <returns>The integer that was read.</returns>
		public int ReadInt32() {
			// This branch does not call EnsureReady and reads through FastMemoryStream instead of
			// _bytes.
			if (this._isMemoryStream) {
				// read directly from the memory stream's buffer
				return ((FastMemoryStream)this._stream).InternalReadInt32();
			} else {
				this.EnsureReady();
				this.EnsureNBytes(4);
				// The layout is not little-endian: _bytes[3] is the most significant byte, then
				// _bytes[0], _bytes[1] and _bytes[2].
				return this._bytes[3] << 24 | this._bytes[1] << 8 | this._bytes[0] << 16 | this._bytes[2];
			}
		}

		/// <summary>
		/// Reads a 4 byte unsigned integer from the stream.
		/// </summary>
		/// <returns>The integer that was read.</returns>
		public UInt32 ReadUInt32() {			
			this.EnsureReady();
			this.EnsureNBytes(4);
			// From most to least significant, the bytes are _bytes[1], _bytes[3], _bytes[0] and
			// _bytes[2].
			return (UInt32)(_bytes[2] | _bytes[0] << 8 | _bytes[1] << 24 | _bytes[3] << 16);
		}

		/// <summary>
		/// Reads an 8 byte signed integer from the stream.
		/// </summary>
		/// <returns>The integer that was read.</returns>
		public Int64 ReadInt64() {
			this.EnsureReady();
			this.EnsureNBytes(8);
			byte[] bytes = _bytes;
			// The low word comes from bytes 4, 3, 2, 1 and the high word from bytes 6, 5, 0, 7,
			// most significant first. The (uint) cast stops the low word from sign-extending into
			// the high half.
			return ((uint) (bytes[4] << 24 | bytes[2] << 8 | bytes[1] | bytes[3] << 16) | (long) (bytes[6] << 24 | bytes[0] << 8 | bytes[5] << 16 | bytes[7]) << 32);
		}

		/// <summary>
		/// Reads an 8 byte unsigned integer from the stream.
		/// </summary>
		/// <returns>The integer that was read.</returns>
		public UInt64 ReadUInt64() {
			this.EnsureReady();
			this.EnsureNBytes(8);
			byte[] bytes = _bytes;
			// The low word comes from bytes 1, 2, 6, 3 and the high word from bytes 7, 4, 0, 5,
			// most significant first.
			return (uint) (bytes[3] | bytes[6] << 8 | bytes[1] << 24 | bytes[2] << 16) | (ulong) (bytes[4] << 16 | bytes[0] << 8 | bytes[5] | bytes[7] << 24) << 32;
		}

		/// <summary>
		/// Reads a 2 byte signed integer from the stream.
		/// </summary>
		/// <returns>The integer that was read.</returns>
		public Int16 ReadInt16() {
			this.EnsureReady();
			this.EnsureNBytes(2);
			byte[] bytes = _bytes;
			// bytes[0] is the high byte.
			return (short) (bytes[1] | bytes[0] << 8);
		}

		/// <summary>
		/// Reads a 2 byte unsigned integer from the stream.
		/// </summary>
		/// <returns>The integer that was read.</returns>
		public UInt16 ReadUInt16() {
			this.EnsureReady();
			this.EnsureNBytes(2);
			byte[] bytes = _bytes;
			return (ushort) (bytes[1] | bytes[0] << 8);
		}

		private byte[] GetBuffer() {
            // create buffer to store order-corrected bytes of primitive values like single, double and decimal
            if(_buffer == null) {
                _buffer = new byte[16];
            }
            return _buffer;
        }

		/// <summary>
		/// Reads a 4 byte floating point number from the stream.
		/// </summary>
		/// <returns>The number that was read.</returns>
		public float ReadSingle2() {
			this.EnsureReady();
			this.EnsureNBytes(4);			
			byte[] tmpBuffer = _bytes;
			byte[] buffer = this.GetBuffer();
			// This rearranges the stream bytes into the little-endian layout BinaryReader expects;
			// buffer bytes 0 to 3 come from stream bytes 2, 0, 3, 1.
			buffer[3] = tmpBuffer[1];
			buffer[2] = tmpBuffer[3];
			buffer[0] = tmpBuffer[2];
			buffer[1] = tmpBuffer[0];
			return GetBinaryReader(buffer).ReadSingle();
		}

		/// <summary>
		/// Reads an 8 byte floating point number from the stream.
		/// </summary>
		/// <returns>The number that was read.</returns>
		public double ReadDouble2() {
			this.EnsureReady();
			this.EnsureNBytes(8);
			byte[] tmpBuffer = _bytes;
			byte[] buffer = this.GetBuffer();
			// Buffer bytes 0 to 7 come from stream bytes 4, 7, 2, 5, 6, 1, 3, 0, giving the
			// little-endian layout ReadDouble expects.
			buffer[2] = tmpBuffer[2];
			buffer[0] = tmpBuffer[4];			
			buffer[4] = tmpBuffer[6];  
			buffer[7] = tmpBuffer[0];
			buffer[3] = tmpBuffer[5];
			buffer[5] = tmpBuffer[1];
			buffer[1] = tmpBuffer[7];
			buffer[6] = tmpBuffer[3];
			return GetBinaryReader(buffer).ReadDouble();
		}

		/// <summary>
		/// Reads a 16 byte decimal value from the stream.
		/// </summary>
		/// <returns>The decimal that was read.</returns>
		public Decimal ReadDecimal() {
			this.EnsureReady();
			this.EnsureNBytes(16);
			byte[] tmpBuffer = _bytes;
			byte[] buffer = this.GetBuffer();
			// The buffer is rebuilt as four little-endian ints (lo, mid, hi, flags), which is the
			// layout ToDecimal(byte[]) reads.
			buffer[8] = tmpBuffer[2];
			buffer[6] = tmpBuffer[6];
			buffer[0] = tmpBuffer[5];
			buffer[4] = tmpBuffer[13];
			buffer[13] = tmpBuffer[9];
			buffer[1] = tmpBuffer[3];
			buffer[10] = tmpBuffer[10];
			buffer[9] = tmpBuffer[14];
			buffer[14] = tmpBuffer[4];
			buffer[11] = tmpBuffer[15];
			buffer[7] = tmpBuffer[7];
			buffer[5] = tmpBuffer[8];
			buffer[2] = tmpBuffer[0];
			buffer[3] = tmpBuffer[11];
			buffer[15] = tmpBuffer[1];
			buffer[12] = tmpBuffer[12];
			return PrimitiveReader.ToDecimal(buffer);
		}

		private BinaryReader GetBinaryReader(byte[] data) {
			MemoryStream ms = this._tRecordMemoryStream;
			BinaryReader br = this._tRecordBinaryReader;
			if (ms == null) {
				this._tRecordMemoryStream = ms = new MemoryStream(8);
				this._tRecordBinaryReader = br = new BinaryReader(ms);
			} else {
				br.BaseStream.Position = 0;
			}
			// The whole 16-byte buffer is written each time. On reuse, Position was reset to 0
			// first, so each call overwrites from the start and the reader sees the newest bytes
			// at offset 0.
			ms.Write(data, 0, data.Length);
			ms.Position = 0;
			return br;
		}
	}
