/*
 * Holds an enum value as a value of kind 21 and converts other kinds into it. The enum type is
 * fixed by the value it starts with, a private one-member enum by default. AssignFrom keeps that
 * type and turns the other holder's value into a member of it through Enum.ToObject. Clone copies
 * the value and also passes bid() on to io().
 */
using System;

internal sealed class EnumHolder : h
{
	private enum EnumDefaults
	{
		Value
	}

	private Enum enumValue;

	public EnumHolder()
		: base(21)
	{
		enumValue = EnumDefaults.Value;
	}

	public EnumHolder(Enum value)
		: this()
	{
		// A null value falls back to the default member instead of throwing, unlike SetEnumValue.
		enumValue = value ?? EnumDefaults.Value;
	}

	internal Enum EnumValue()
	{
		return enumValue;
	}

	internal void SetEnumValue(Enum value)
	{
		if (value == null)
		{
			throw new ArgumentException();
		}
		enumValue = value;
	}

	public override object GetObjectValue()
	{
		return EnumValue();
	}

	public override void SetObjectValue(object value)
	{
		// Parses the text of value as a name or number of the current enum type, so the type never
		// changes; an unknown name makes Enum.Parse throw.
		SetEnumValue((Enum)Enum.Parse(EnumValue().GetType(), value.ToString()));
	}

	public override h AssignFrom(h other)
	{
		io(other.bid());
		int kind = other.io();
		switch (kind)
		{
		case 21:
			{
				Type type = enumValue.GetType();
				Enum source = ((EnumHolder)other).EnumValue();
				// An enum of another type is converted by its numeric value, not by its name.
				if (source.GetType() == type)
				{
					SetEnumValue(source);
				}
				else
				{
					SetEnumValue((Enum)Enum.ToObject(type, source));
				}
				break;
			}
		case 5:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((cm)other).ajb()));
			break;
		case 10:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((fs)other).auy()));
			break;
		case 22:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((o)other).jl()));
			break;
		case 15:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((fu)other).avg()));
			break;
		case 24:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((q)other).kd()));
			break;
		case 14:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((cq)other).ajm()));
			break;
		case 1:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((eu)other).aqa()));
			break;
		case 7:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((m)other).ji()));
			break;
		case 11:
			SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((hj)other).bgx()));
			break;
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	public override h Clone()
	{
		EnumHolder copy = new EnumHolder(enumValue);
		copy.io(bid());
		return copy;
	}
}
