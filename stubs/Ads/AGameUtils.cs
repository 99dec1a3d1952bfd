// A stand-in for the cross-promotion plug-in, not the real service: it only prints that the link was asked for.
using System;

public static class AGameUtils
{
	public static void moreAppsLink() { Console.WriteLine("ad: more apps link asked for"); }
}
