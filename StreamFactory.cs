/*
 * Returns an eh stream when it passes a write-and-read self-test, and a gb otherwise. Any
 * exception while building or testing the candidate, other than a thread abort or interrupt,
 * disposes the candidate and yields the fallback.
 */
using System;
using System.Threading;

internal static class StreamFactory
{
	internal static fg CreateStream()
	{
		return TryCreatePrimary() ?? new gb();
	}

	private static fg TryCreatePrimary()
	{
		eh candidate = null;
		try
		{
			candidate = new eh();
			if (!PassesSelfTest(candidate))
			{
				candidate.Dispose();
				return null;
			}
			return candidate;
		}
		catch (Exception ex) when (!IsThreadControlException(ex))
		{
			candidate?.Dispose();
			return null;
		}
	}

	private static bool IsThreadControlException(Exception ex)
	{
		return ex is ThreadAbortException || ex is ThreadInterruptedException;
	}

	private static bool PassesSelfTest(fg stream)
	{
		// Writes three bytes at indexes 0 to 2 and expects the count call to return 3. It then
		// reads each byte back and, after one more call, expects a count of 0.
		byte[] pattern = new byte[3] { 0, 130, byte.MaxValue };
		int index = 0;
		while (index < pattern.Length)
		{
			byte value = pattern[index];
			stream.__n8e5edbc6eb57517a88735354(index, ref value);
			index++;
		}
		if (stream.__n41d06bee2ffe20d918da5067() != pattern.Length)
		{
			return false;
		}
		int readIndex = 0;
		while (readIndex < pattern.Length)
		{
			byte readValue;
			stream.__n41d06bee2ffe20d918da5067(readIndex, out readValue);
			if (readValue != pattern[readIndex])
			{
				return false;
			}
			readIndex++;
		}
		stream.__n41d06bee2ffe20d918da5067();
		if (stream.__n41d06bee2ffe20d918da5067() != 0)
		{
			return false;
		}
		return true;
	}
}
