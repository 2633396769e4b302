	using System;

	/// <summary>
	/// Represents an item holding a 32-bit signed integer.
	/// </summary>
	internal sealed class IntegerValue : BaseItem {
		private int _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="IntegerValue" /> class.
		/// </summary>
		public IntegerValue() : base(10) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="IntegerValue" /> class with a value.
		/// </summary>
		public IntegerValue(int value) : this() {
			this._value = value;
		}

		/// <summary>
		/// Gets the value of this instance.
		/// </summary>
		public int GetIntegerValue() {
			return this._value;
		}

		/// <summary>
		/// Sets the value of this instance.
		/// </summary>
		public void Value(int value) {
			this._value = value;
		}

		/// <summary>
		/// Gets the boxed value of this instance.
		/// </summary>
		public override object Value() {
			return this.GetIntegerValue();
		}

		/// <summary>
		/// Sets the value of this instance from a boxed value.
		/// </summary>
		public override void Value(object value) {
			if (value is long) {
				this.Value((int)(long)value);
				return;
			}
			if (value is ushort) {
				this.Value((int)(ushort)value);
				return;
			}
			if (value is uint) {
				this.Value((int)(uint)value);
				return;
			}
			if (value is ulong) {
				this.Value((int)(ulong)value);
				return;
			}
			if (value is float) {
				this.Value((int)(float)value);
				return;
			}
			if (value is double) {
				this.Value((int)(double)value);
				return;
			}
			this.Value(System.Convert.ToInt32(value));
		}

		/// <summary>
		/// Creates a new instance containing the same data.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public override BaseItem Duplicate() {
			IntegerValue copy = new IntegerValue();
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
					this.Value((int)System.Convert.ToByte(((ByteItem)item).GetByteValue()));
					break;
				case 7:
					this.Value((int)((Int16Item)item).GetShortValue());
					break;
				case 5:
					this.Value((int)((Int32Item)item).GetIntValue());
					break;
				case 10:
					this.Value(((IntegerValue)item).GetIntegerValue());
					break;
				case 1:
					this.Value((int)((SByteItem)item).GetSByteValue());
					break;
				case 15:
					this.Value((int)((UnsignedShortValue)item).GetUShortValue());
					break;
				case 22:
					this.Value((int)((Int64Item)item).GetLongValue());
					break;
				case 21:
					this.Value(System.Convert.ToInt32(((ObjectItem)item).GetObjectValue()));
					break;
				case 11:
					this.Value(System.Convert.ToInt32(((NativeUIntItem)item).GetNativeUIntValue()));
					break;
				case 26:
					this.Value((int)((NativeIntItem)item).GetNativeIntValue());
					break;
				case 3:
					this.Value((int)(uint)((UIntPtrItem)item).GetNativeValue());
					break;
				case 16:
					this.Value((int)((FloatValue)item).GetFloatValue());
					break;
				case 17:
					this.Value((int)((SingleItem)item).GetSingleValue());
					break;
				case 14:
					this.Value((int)((UInt64Item)item).GetUlongValue());
					break;
				case 24:
					this.Value((int)((IntPtrItem)item).GetPointerValue());
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return this;
		}
	}
