/*
 * Wraps one element of an array as a value slot of kind 12, keeping the array and an index vector
 * and reading or writing the element through Array.GetValue and SetValue with that vector. Clone
 * and CopyFrom share the array object itself, so a copy reads and writes the same element.
 */
using System;

internal sealed class ArrayReference : ht
{
	private Array elements;

	private int[] indices;

	public ArrayReference()
		: base(12)
	{
	}

	internal Array Elements()
	{
		return elements;
	}

	internal void SetElements(Array value)
	{
		elements = value;
	}

	internal int[] Indices()
	{
		return indices;
	}

	internal void SetIndices(int[] value)
	{
		indices = value;
	}

	public override object ReadElement()
	{
		return Elements().GetValue(Indices());
	}

	public override void WriteElement(object value)
	{
		Elements().SetValue(value, Indices());
	}

	public override h Clone()
	{
		ArrayReference copy = new ArrayReference();
		copy.SetElements(Elements());
		copy.SetIndices(Indices());
		copy.bho(bho());
		copy.io(bid());
		return copy;
	}

	public override h CopyFrom(h other)
	{
		io(other.bid());
		int kind = other.io();
		switch (kind)
		{
		case 12:
			{
				ArrayReference source = (ArrayReference)other;
				SetElements(source.Elements());
				SetIndices(source.Indices());
				bho(source.bho());
				break;
			}
		default:
			throw new ArgumentOutOfRangeException();
		}
		return this;
	}

	/// <summary>
	/// Casts other without a check, so another kind throws InvalidCastException. Two references
	/// match only when they hold the very same array object and cb.zi accepts both index vectors; a
	/// different array with equal contents never matches.
	/// </summary>
	public override bool IsSameAs(ht other)
	{
		ArrayReference source = (ArrayReference)other;
		if (object.ReferenceEquals(Elements(), source.Elements()))
		{
			return cb.zi(Indices(), source.Indices());
		}
		return false;
	}
}
