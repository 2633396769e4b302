	using System;

	/// <summary>
	/// Represents an item holding a 16-bit unsigned integer.
	/// </summary>
	internal sealed class UnsignedShortValue : BaseItem {
		private ushort _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="UnsignedShortValue" /> class.
		/// </summary>
		public UnsignedShortValue() : base(15) {}

		/// <summary>
		/// Gets the value of this instance.
		/// </summary>
		public ushort GetUShortValue() {
			return this._value;
		}

		/// <summary>
		/// Sets the value of this instance.
		/// </summary>
		public void Value(ushort value) {
			this._value = value;
		}

		/// <summary>
		/// Gets the boxed value of this instance.
		/// </summary>
		public override object Value() {
			return this.GetUShortValue();
		}

		/// <summary>
		/// Sets the value of this instance from a boxed value.
		/// </summary>
		public override void Value(object value) {
			if (value is short) {
				this.Value((ushort)(short)value);
				return;
			}
			if (value is int) {
				this.Value((ushort)(int)value);
				return;
			}
			if (value is long) {
				this.Value((ushort)(long)value);
				return;
			}
			if (value is uint) {
				this.Value((ushort)(uint)value);
				return;
			}
			if (value is ulong) {
				this.Value((ushort)(ulong)value);
				return;
			}
			if (value is float) {
				this.Value((ushort)(float)value);
				return;
			}
			if (value is double) {
				this.Value((ushort)(double)value);
				return;
			}
			this.Value(System.Convert.ToUInt16(value));
		}

		/// <summary>
		/// Creates a new instance containing the same data.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public override BaseItem Duplicate() {
			UnsignedShortValue copy = new UnsignedShortValue();
			copy.Value(this._value);
			copy.SetLength(this.GetLength());
			return copy;
		}

		/// <summary>
		/// Copies the data of the item that is passed as an argument to this instance.
		/// </summary>
		/// <param name="item">The item where the data should by copied from.</param>
		/// <returns>This instance.</returns>
		public override BaseItem AssignFrom(BaseItem item) {
			this.SetLength(item.GetLength());
			switch (item.GetItemType()) {
				case 19:
					this.Value((ushort)System.Convert.ToByte(((ByteItem)item).GetByteValue()));
					break;
				case 7:
					this.Value((ushort)((Int16Item)item).GetShortValue());
					break;
				case 5:
					this.Value((ushort)((Int32Item)item).GetIntValue());
					break;
				case 10:
					this.Value((ushort)((IntegerValue)item).GetIntegerValue());
					break;
				case 1:
					this.Value((ushort)((SByteItem)item).GetSByteValue());
					break;
				case 15:
					this.Value(((UnsignedShortValue)item).GetUShortValue());
					break;
				case 24:
					this.Value((ushort)((IntPtrItem)item).GetPointerValue());
					break;
				case 22:
					this.Value((ushort)((Int64Item)item).GetLongValue());
					break;
				case 14:
					this.Value((ushort)((UInt64Item)item).GetUlongValue());
					break;
				case 21:
					this.Value(System.Convert.ToUInt16(((ObjectItem)item).GetObjectValue()));
					break;
				case 11:
					this.Value(System.Convert.ToUInt16(((NativeUIntItem)item).GetNativeUIntValue()));
					break;
				case 26:
					this.Value((ushort)(int)((NativeIntItem)item).GetNativeIntValue());
					break;
				case 3:
					this.Value((ushort)(uint)((UIntPtrItem)item).GetNativeValue());
					break;
				case 16:
					this.Value((ushort)((FloatValue)item).GetFloatValue());
					break;
				case 17:
					this.Value((ushort)((SingleItem)item).GetSingleValue());
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return this;
		}
	}
