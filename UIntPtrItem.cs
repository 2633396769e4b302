/*
 * Holds a native-sized unsigned integer for a BaseItem and passes 3 to the base constructor, the
 * number CopyFrom pairs with UIntPtrItem. Its width follows the process, so values above
 * uint.MaxValue fit only in a 64-bit process.
 */
using System;

internal sealed class UIntPtrItem : BaseItem
{
    private nuint _nuintstore;

    public UIntPtrItem() : base(3)
    {
    }

    public nuint GetNativeValue()
    {
        return this._nuintstore;
    }

    public void SetNativeValue(nuint nuintstore)
    {
        this._nuintstore = nuintstore;
    }

    public override BaseItem Clone()
    {
        UIntPtrItem item = new UIntPtrItem();
        item.SetNativeValue(this._nuintstore);
        item.ip(this.bkb());
        return item;
    }

    public override object GetBoxedValue()
    {
        return this.GetNativeValue();
    }

    /// <summary>
    /// Unboxes directly, so value must be a boxed nuint; any other boxed type throws
    /// InvalidCastException, and null throws NullReferenceException.
    /// </summary>
    public override void SetBoxedValue(object value)
    {
        this.SetNativeValue((nuint)value);
    }

    /// <summary>
    /// Accepts fewer numbers than UInt64Item.CopyFrom: 19, 1, 5 and 26 reach the default case and
    /// throw.
    /// </summary>
    public override BaseItem CopyFrom(BaseItem value)
    {
        this.ip(value.bkb());
        switch (value.ip())
        {
            case 3:
                this.SetNativeValue(((UIntPtrItem)value).GetNativeValue());
                break;

            case 7:
                // Passing through uint zero-extends a negative short, so -1 becomes 4294967295
                // even in a 64-bit process.
                this.SetNativeValue((nuint)(uint)((Int16Item)value).jj());
                break;

            case 10:
                this.SetNativeValue((nuint)(ulong)((IntegerValue)value).GetIntegerValue());
                break;

            case 15:
                this.SetNativeValue((nuint)(uint)((UnsignedShortValue)value).GetUShortValue());
                break;

            case 24:
                this.SetNativeValue((nuint)((IntPtrItem)value).ld());
                break;

            case 22:
                this.SetNativeValue((nuint)(ulong)((Int64Item)value).jn());
                break;

            case 14:
                this.SetNativeValue((nuint)((UInt64Item)value).GetUlongValue());
                break;

            case 11:
                this.SetNativeValue((nuint)((NativeUIntItem)value).biw());
                break;

            case 16:
                this.SetNativeValue((nuint)(ulong)((FloatValue)value).GetFloatValue());
                break;

            case 21:
                // In a 32-bit process the UIntPtr(ulong) constructor throws OverflowException
                // above uint.MaxValue, where the plain casts in the other cases drop the high bits
                // instead.
                this.SetNativeValue(new UIntPtr(System.Convert.ToUInt64((object)((ObjectItem)value).wx())));
                break;

            case 17:
                this.SetNativeValue((nuint)(ulong)((SingleItem)value).ayz());
                break;

            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
