/*
 * Hands out a new ProxyInvoker over one lazily built, shared cc instance; GetContext is
 * synchronized, so that instance is built once. OpenResourceStream opens a manifest resource
 * through fw.avn once per thread and caches the stream in a thread-static field.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;

internal static class ResourceLoader
{
	private static cc sharedContext;

	[ThreadStatic]
	private static Stream resourceStream;

	[MethodImpl(MethodImplOptions.Synchronized)]
	internal static ProxyInvoker GetContext()
	{
		if (sharedContext == null)
		{
			sharedContext = new cc();
		}
		return new ProxyInvoker(sharedContext);
	}

	internal static string GetResourceKey()
	{
		return StringTable.Get(1012127456);
	}

	internal static Stream OpenResourceStream()
	{
		if (resourceStream == null)
		{
			resourceStream = fw.avn(typeof(ResourceLoader).Assembly.GetManifestResourceStream("1f2f084e90d8431cb6124121b11c0e9c"), new byte[128], GetResourceKey());
		}
		return resourceStream;
	}
}
