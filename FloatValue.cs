	using System;

	/// <summary>
	/// Represents an item holding a single precision floating point value.
	/// </summary>
	internal sealed class FloatValue : BaseItem {
		private float _value;

		/// <summary>
		/// Initializes a new instance of the <see cref="FloatValue" /> class.
		/// </summary>
		public FloatValue() : base(16) {}

		/// <summary>
		/// Gets the value of this instance.
		/// </summary>
		public float GetFloatValue() {
			return this._value;
		}

		/// <summary>
		/// Sets the value of this instance.
		/// </summary>
		public void Value(float value) {
			this._value = value;
		}

		/// <summary>
		/// Gets the boxed value of this instance.
		/// </summary>
		public override object Value() {
			return this.GetFloatValue();
		}

		/// <summary>
		/// Sets the value of this instance from a boxed value.
		/// </summary>
		public override void Value(object value) {
			this.Value(System.Convert.ToSingle(value));
		}

		/// <summary>
		/// Creates a new instance containing the same data.
		/// </summary>
		/// <returns>A duplicate of this instance.</returns>
		public override BaseItem Duplicate() {
			FloatValue copy = new FloatValue();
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
				case 16:
					this.Value(((FloatValue)item).GetFloatValue());
					break;
				case 7:
					this.Value((float)((Int16Item)item).GetShortValue());
					break;
				case 5:
					this.Value((float)((Int32Item)item).GetIntValue());
					break;
				case 10:
					this.Value((float)((IntegerValue)item).GetIntegerValue());
					break;
				case 22:
					this.Value((float)((Int64Item)item).GetLongValue());
					break;
				case 1:
					this.Value((float)((SByteItem)item).GetSByteValue());
					break;
				case 15:
					this.Value((float)((UnsignedShortValue)item).GetUShortValue());
					break;
				case 24:
					this.Value((float)((IntPtrItem)item).GetPointerValue());
					break;
				case 14:
					this.Value((float)((UInt64Item)item).GetUlongValue());
					break;
				case 17:
					this.Value((float)((SingleItem)item).GetSingleValue());
					break;
				case 21:
					this.Value(System.Convert.ToSingle(((ObjectItem)item).GetObjectValue()));
					break;
				case 11:
					this.Value((float)((NativeUIntItem)item).GetNativeUIntValue());
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			return this;
		}
	}
