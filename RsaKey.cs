/*
 * Immutable key made of a public flag, a modulus and an exponent; the constructor rejects a null
 * modulus or exponent with ArgumentNullException, and the getters return the stored values.
 */
using System;

internal sealed class RsaKey
{
	private readonly bool isPublic;

	private readonly cz modulus;

	private readonly cz exponent;

	public RsaKey(bool isPublic, cz modulus, cz exponent)
	{
		if (modulus == null)
		{
			throw new ArgumentNullException(StringTable.Get(1012127359));
		}
		if (exponent == null)
		{
			throw new ArgumentNullException(StringTable.Get(1012127337));
		}
		this.isPublic = isPublic;
		this.modulus = modulus;
		this.exponent = exponent;
	}

	internal bool IsPublic()
	{
		return isPublic;
	}

	internal cz Modulus()
	{
		return modulus;
	}

	internal cz Exponent()
	{
		return exponent;
	}
}
