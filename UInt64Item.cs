/// <summary>
/// Holds a ulong for a BaseItem and converts other item kinds into it; it passes 14 to the base
/// constructor, the number that CopyFrom's case 14 pairs with UInt64Item.
/// </summary>
internal sealed class UInt64Item : BaseItem
{
    private ulong _ulongstore;

    public UInt64Item() : base(14)
    {
    }

    public ulong GetUlongValue()
    {
        return this._ulongstore;
    }

    public void SetUlongValue(ulong ulongstore)
    {
        this._ulongstore = ulongstore;
    }

    public override object GetBoxedValue()
    {
        return this.GetUlongValue();
    }

    /// <summary>
    /// Short, int and long are cast, so a negative wraps in an unchecked context: -1 becomes
    /// 18446744073709551615. Float and double are cast and lose any fraction (2.7 becomes 2).
    /// Anything else goes through Convert.ToUInt64, which throws OverflowException for negative or
    /// too-large values and returns 0 for null.
    /// </summary>
    public override void SetBoxedValue(object value)
    {
        if (value is short)
        {
            this.SetUlongValue((ulong)((short)value));
        }
        else if (value is int)
        {
            this.SetUlongValue((ulong)((int)value));
        }
        else if (value is long)
        {
            this.SetUlongValue((ulong)((long)value));
        }
        else if (value is float)
        {
            this.SetUlongValue((ulong)((float)value));
        }
        else if (value is double)
        {
            this.SetUlongValue((ulong)((double)value));
        }
        else
        {
            this.SetUlongValue(System.Convert.ToUInt64(value));
        }
    }

    /// <summary>
    /// Copies the stored number, then passes this item's bkb() result to the new item's ip.
    /// </summary>
    public override BaseItem Clone()
    {
        UInt64Item item = new UInt64Item();
        item.SetUlongValue(this._ulongstore);
        item.ip(this.bkb());
        return item;
    }

    /// <summary>
    /// ip(value.bkb()) runs before the switch, so it is applied even when a number that is not
    /// listed reaches the default case and throws ArgumentOutOfRangeException. Each case casts
    /// value to the class paired with its number, so a mismatched class throws
    /// InvalidCastException.
    /// </summary>
    public override BaseItem CopyFrom(BaseItem value)
    {
        this.ip(value.bkb());
        switch (value.ip())
        {
            case 19:
                // Convert.ToByte throws OverflowException for a source outside 0 to 255, before
                // the value is widened.
                this.SetUlongValue((ulong)System.Convert.ToByte(((ByteItem)value).avy()));
                break;

            case 7:
                this.SetUlongValue((ulong)((Int16Item)value).jj());
                break;

            case 5:
                this.SetUlongValue((ulong)((Int32Item)value).aqr());
                break;

            case 10:
                this.SetUlongValue((ulong)((IntegerValue)value).GetIntegerValue());
                break;

            case 1:
                this.SetUlongValue((ulong)((SByteItem)value).azd());
                break;

            case 15:
                this.SetUlongValue((ulong)((UnsignedShortValue)value).GetUShortValue());
                break;

            case 24:
                this.SetUlongValue((ulong)((IntPtrItem)value).ld());
                break;

            case 22:
                this.SetUlongValue((ulong)((Int64Item)value).jn());
                break;

            case 14:
                this.SetUlongValue(((UInt64Item)value).GetUlongValue());
                break;

            case 21:
                this.SetUlongValue(System.Convert.ToUInt64((object)((ObjectItem)value).wx()));
                break;

            case 11:
                this.SetUlongValue(System.Convert.ToUInt64(((NativeUIntItem)value).biw()));
                break;

            // Goes through long first, so a negative native int wraps the same way the signed
            // cases do.
            case 26:
                this.SetUlongValue((ulong)(long)((NativeIntItem)value).bik());
                break;

            case 3:
                this.SetUlongValue((ulong)((UIntPtrItem)value).GetNativeValue());
                break;

            case 16:
                this.SetUlongValue((ulong)((FloatValue)value).GetFloatValue());
                break;

            case 17:
                this.SetUlongValue((ulong)((SingleItem)value).ayz());
                break;

            default:
                throw new System.ArgumentOutOfRangeException();
        }
        return this;
    }
}
