/*
 * Holds the version string and the startup banner built from it; no instances are made.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;


namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	sealed public class Version : java.lang.Object
	{
		/// <summary>
		/// The constructor is private and calls Assert.Fail, so only the constants are of use.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private Version()
		{
			Assert.Fail("Constructor should not be called");
		}
		
		public const string VERSION = "2.2.10";
		
		public const string BANNER =
            "Similarity Analyser " + VERSION + " - http://www.sample-software.example/products/simian/index.html\n" +
                "Copyright (c) 2003-06 Sample Software Pty. Ltd.  All rights reserved..\n" + "Simian is not free unless used solely for non-commercial or evaluation purposes.";
	}
}
