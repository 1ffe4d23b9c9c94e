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
            Assert.Require(args != null, "args can't be null");
            arguments = args;
            // Duplication failure is on by default, so the tool exits with code 1 when duplication
            // is found unless the option is turned off.
            options.setOption(failOnDuplicationOption, true);
        }
        
        
        /// <summary>
        /// Option.InitializeStatics runs before the options here are built, so Option's statics are
        /// ready before any instance exists.
        /// </summary>
        static SimianMain()
		{
            Option.InitializeStatics();
            formatterOption = new Option("formatter", "=TYPE[:FNAME]", "Uses the specified output format when reporting");
            recurseOption = new Option("recurse", "=SPEC", "Recursively loads files according to the specified pattern");
            configOption = new Option("config", "=FNAME", "Reads the configuration from the specified file");
            failOnDuplicationOption = new Option("failOnDuplication", "[+|-]", "Exits with return code 1 if duplication detected");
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
		
		/// <summary>
		/// Writes the banner, then the usage when there are no arguments at all, or else runs the
		/// check the arguments ask for.
		/// </summary>
		public static void main(string[] args)
		{
			output.println(Version.BANNER);
			if (args != null && args.Length == 0)
			{
				PrintUsage();
				output.flush();
				return;
			}
			new SimianMain(args).Run();
		}
		
		/// <summary>
		/// Reads the arguments, loads the files of each source and checks them, then exits with 1
		/// when duplication was reported and failOnDuplication is on, else with 0.
		/// </summary>
		private void Run()
		{
			for (int i = 0; i < arguments.Length; i++)
			{
				ProcessArgument(arguments[i]);
			}
			if (auditListeners.isEmpty())
			{
				auditListeners.add(FormatterFactory.CreateListener(FormatterFactory.PlainFormat, new OutputStreamAdapter(java.lang.System.@out), false));
			}
			// The listeners write to standard output past this stream, so the banner goes first.
			output.flush();
			Checker checker = new Checker(new ListenerList(auditListeners), options);
			Iterator iter = sources.iterator();
			while (iter.hasNext())
			{
				FileSpecFilter source = (FileSpecFilter)iter.next();
				try
				{
					new FileSpecProcessor(source, checker).Process();
				}
				catch (java.lang.Exception e)
				{
					Fail(source.GetBaseDirectory().getPath() + java.io.File.separator + source.GetFileMask(), e);
				}
			}
			bool duplication = checker.check();
			Exit(duplication && options.hasOption(failOnDuplicationOption) ? 1 : 0);
		}
		
		/// <summary>
		/// An argument starting with "-" is an option, any other is a file spec. One that fails is
		/// named with what is wrong, and the program shows the usage and exits.
		/// </summary>
		private void ProcessArgument(string argument)
		{
			try
			{
				if (java.lang.String.instancehelper_startsWith(argument, "-"))
				{
					ProcessOption(argument);
				}
				else
				{
					sources.add(new FileSpecFilter(argument, DefaultPattern, false));
				}
			}
			catch (java.lang.Exception e)
			{
				Fail(argument, e);
			}
		}
		
		/// <summary>
		/// "-name" and "-name+" turn an option on, "-name-" turns it off, and "-name=VALUE" gives
		/// the value of an option whose parameters start with "=".
		/// </summary>
		private void ProcessOption(string argument)
		{
			string name = java.lang.String.instancehelper_substring(argument, 1);
			string value = null;
			bool on = true;
			int pos = java.lang.String.instancehelper_indexOf(name, Option.ValueSeparator);
			if (pos != -1)
			{
				value = java.lang.String.instancehelper_substring(name, pos + 1);
				name = java.lang.String.instancehelper_substring(name, 0, pos);
			}
			else if (java.lang.String.instancehelper_endsWith(name, "+") || java.lang.String.instancehelper_endsWith(name, "-"))
			{
				on = java.lang.String.instancehelper_endsWith(name, "+");
				name = java.lang.String.instancehelper_substring(name, 0, java.lang.String.instancehelper_length(name) - 1);
			}
			Assert.Require(Option.isValidOption(name), "unknown option");
			Option option = Option.valueOf(name);
			bool takesValue = java.lang.String.instancehelper_startsWith(option.getParameters(), Option.ValueSeparator);
			Assert.Require(takesValue == (value != null), takesValue ? "a value is needed" : "no value is taken");
			if (option == Option.THRESHOLD)
			{
				options.setThreshold(java.lang.Integer.parseInt(value));
			}
			else if (option == Option.LANGUAGE)
			{
				// Languages are registered under their lower-case extensions.
				string extension = java.lang.String.instancehelper_toLowerCase(value);
				Assert.Require(Language.isValidLanguage(extension), "unknown language");
				options.setLanguage(Language.valueOf(extension));
			}
			else if (option == Option.IGNORE_BLOCKS)
			{
				options.setOption(option, BlockMarkers.Parse(value));
			}
			else if (option == formatterOption)
			{
				AddFormatter(value);
			}
			else if (option == recurseOption)
			{
				sources.add(new FileSpecFilter(value, DefaultPattern, true));
			}
			else if (option == configOption)
			{
				ReadConfig(value);
			}
			else
			{
				options.setOption(option, on);
			}
		}
		
		/// <summary>
		/// "TYPE[:FNAME]": a listener of that type on the file FNAME, or on standard output without
		/// one.
		/// </summary>
		private void AddFormatter(string value)
		{
			string type = value;
			string fileName = null;
			int pos = java.lang.String.instancehelper_indexOf(value, ":");
			if (pos != -1)
			{
				type = java.lang.String.instancehelper_substring(value, 0, pos);
				fileName = java.lang.String.instancehelper_substring(value, pos + 1);
			}
			type = java.lang.String.instancehelper_toLowerCase(type);
			Assert.Require(FormatterFactory.IsSupportedType(type), "unknown formatter type");
			OutputStream stream = fileName != null
				? new FileOutputStream(fileName)
				: new OutputStreamAdapter(java.lang.System.@out);
			auditListeners.add(FormatterFactory.CreateListener(type, stream, false));
		}
		
		/// <summary>
		/// Each non-blank line of the file is read as one more argument.
		/// </summary>
		private void ReadConfig(string fileName)
		{
			BufferedReader reader = new BufferedReader(new FileReader(new java.io.File(fileName)));
			try
			{
				for (string line = reader.readLine(); line != null; line = reader.readLine())
				{
					line = java.lang.String.instancehelper_trim(line);
					if (java.lang.String.instancehelper_length(line) > 0)
					{
						ProcessArgument(line);
					}
				}
			}
			finally
			{
				reader.close();
			}
		}
		
		/// <summary>
		/// Names the argument and what is wrong with it, then shows the usage and exits with 2, so
		/// an error is told apart from duplication.
		/// </summary>
		private void Fail(string argument, java.lang.Exception e)
		{
			output.println("Invalid argument " + argument + ": " + e.getMessage());
			PrintUsage();
			output.flush();
			Exit(2);
		}
		
		/// <summary>
		/// How to start the program, one line an option, and the languages -language takes with the
		/// extensions that name them.
		/// </summary>
		private static void PrintUsage()
		{
			output.println("Usage: SimilarityAnalyser [-option[=value] ...] [file spec ...]");
			output.println("Options:");
			Iterator iter = Option.getValidOptions().iterator();
			while (iter.hasNext())
			{
				Option option = (Option)iter.next();
				output.println("  " + ("-" + option.getName() + option.getParameters()).PadRight(27) + " " + option.getDescription());
			}
			output.println("Languages (-language=LANG, LANG one of the extensions):");
			iter = Language.getValidLanguages().iterator();
			while (iter.hasNext())
			{
				Language language = (Language)iter.next();
				output.println("  " + (language.getName() + ":").PadRight(12) + " " + string.Join(", ", language.getExtensions()));
			}
		}
		
		/// <summary>
		/// The one listener the Checker takes: passes every call on to each listener in the list.
		/// </summary>
		private sealed class ListenerList : java.lang.Object, AuditListener
		{
			private readonly List listeners;
			
			public ListenerList(List listeners)
			{
				this.listeners = listeners;
			}
			
			public void startCheck(Options options)
			{
				for (Iterator iter = listeners.iterator(); iter.hasNext(); )
				{
					((AuditListener)iter.next()).startCheck(options);
				}
			}
			
			public void endCheck()
			{
				for (Iterator iter = listeners.iterator(); iter.hasNext(); )
				{
					((AuditListener)iter.next()).endCheck();
				}
			}
			
			public void fileProcessed(SourceFile sourceFile)
			{
				for (Iterator iter = listeners.iterator(); iter.hasNext(); )
				{
					((AuditListener)iter.next()).fileProcessed(sourceFile);
				}
			}
			
			public void startSet(int lineCount)
			{
				for (Iterator iter = listeners.iterator(); iter.hasNext(); )
				{
					((AuditListener)iter.next()).startSet(lineCount);
				}
			}
			
			public void block(SourceFile sourceFile, int startLine, int endLine, bool enclosed)
			{
				for (Iterator iter = listeners.iterator(); iter.hasNext(); )
				{
					((AuditListener)iter.next()).block(sourceFile, startLine, endLine, enclosed);
				}
			}
			
			public void endSet()
			{
				for (Iterator iter = listeners.iterator(); iter.hasNext(); )
				{
					((AuditListener)iter.next()).endSet();
				}
			}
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
	}
}
