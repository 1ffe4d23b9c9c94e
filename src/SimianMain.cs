using System;
using java.lang;
using java.util;
using java.io;
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public sealed class SimianMain : java.lang.Object
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
        private SimianMain(string[] args)
        {
            options = new Options();
            sources = new LinkedList();
            auditListeners = new LinkedList();
            // A null args array fails the Require check here, before any argument is stored.
            int argsPresent = ((args != null)
                ? 1
                : 0);
            Assert.Require(argsPresent != 0, "args can't be null");
            arguments = args;
            // Duplication failure is on by default, so the tool exits with code 1 when duplication
            // is found unless the option is turned off.
            options.setOption(failOnDuplicationOption, true);
        }
        
        
        /// <summary>
        /// Option.InitializeStatics runs before each Option is built, so Option's statics are ready
        /// before any instance exists.
        /// </summary>
        static SimianMain()
		{
            Option.InitializeStatics();
            formatterOption = new Option("formatter", "=TYPE[:FNAME]", "Uses the specified output format when reporting");
            Option.InitializeStatics();
            recurseOption = new Option("recurse", "=SPEC", "Recursively loads files according to the specified pattern");
            Option.InitializeStatics();
            configOption = new Option("config", "=FNAME", "Reads the configuration from the specified file");
            Option.InitializeStatics();
            failOnDuplicationOption = new Option("failOnDuplication", "[+|-]", "Exits with return code 1 if duplication detected");
            // The PrintStream static setup runs before the shared output stream wraps standard
            // out.
            PrintStream.__n3f1040d18b54b1c2cd1e4b5e();
            output = new PrintStream(new OutputStreamAdapter(java.lang.System.@out));
        }
        
		
		/// <summary>
		/// Exit ends the whole process via System.exit, so nothing after a call to it runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Exit(int code)
		{
			java.lang.System.exit(code);
		}
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private Options options;	
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private List sources;
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private List auditListeners;
		
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private string[] arguments;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Option failOnDuplicationOption;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static PrintStream output;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Option recurseOption;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Option formatterOption;
		
		[Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
		private static Option configOption;
		
		/// <summary>
		/// Default file pattern for loading sources, matching Java source files.
		/// </summary>
		private const string DefaultPattern = "*.java";
		
		[SpecialName]
		public static void NoOp()
		{
		}
	}
}
