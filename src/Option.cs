#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	#region Imports

	using System;
	using java.util;

	#endregion

	/// <summary> A named option with its parameters and description, ordered by name.</summary>
	public sealed class Option 
		: System.IComparable
	{
		/// <summary>
		/// Every static option is created once in the static constructor, which also registers it
		/// in the options map.
		/// </summary>
		private static Option ignoreLiterals;
		
		private static Option ignoreCharacters;
		
		private static Option ignoreCharacterCase;
		
		private static Option ignoreStrings;
		
		private static Option ignoreStringCase;
		
		private static Option ignoreNumbers;
		
		private static Option ignoreIdentifiers;
		
		private static Option ignoreIdentifierCase;
		
		private static Option ignoreVariableNames;
		
		private static Option ignoreSubtypeNames;
		
		private static Option balanceParentheses;
		
		private static Option ignoreBlocks;
		
		private static Option balanceSquareBrackets;
		
		private static Option ignoreCurlyBraces;
		
		private static Option ignoreModifiers;
		
		private static Option ignoreRegions;
		
		private static Option threshold;
		
		private static Option language;
		
		private static Option balanceCurlyBraces;
		
		public static Option IGNORE_LITERALS
		{
			get { return ignoreLiterals; }
		}
		
		public static Option IGNORE_CHARACTERS
		{
			get { return ignoreCharacters; }
		}
		
		public static Option IGNORE_CHARACTER_CASE
		{
			get { return ignoreCharacterCase; }
		}
		
		public static Option IGNORE_STRINGS
		{
			get { return ignoreStrings; }
		}
		
		public static Option IGNORE_STRING_CASE
		{
			get { return ignoreStringCase; }
		}
		
		public static Option IGNORE_NUMBERS
		{
			get { return ignoreNumbers; }
		}
		
		public static Option IGNORE_IDENTIFIERS
		{
			get { return ignoreIdentifiers; }
		}
		
		public static Option IGNORE_IDENTIFIER_CASE
		{
			get { return ignoreIdentifierCase; }
		}
		
		public static Option IGNORE_VARIABLE_NAMES
		{
			get { return ignoreVariableNames; }
		}
		
		public static Option IGNORE_SUBTYPE_NAMES
		{
			get { return ignoreSubtypeNames; }
		}
		
		public static Option BALANCE_PARENTHESES
		{
			get { return balanceParentheses; }
		}
		
		public static Option IGNORE_BLOCKS
		{
			get { return ignoreBlocks; }
		}
		
		public static Option BALANCE_SQUARE_BRACKETS
		{
			get { return balanceSquareBrackets; }
		}
		
		public static Option IGNORE_CURLY_BRACES
		{
			get { return ignoreCurlyBraces; }
		}
		
		public static Option IGNORE_MODIFIERS
		{
			get { return ignoreModifiers; }
		}
		
		public static Option IGNORE_REGIONS
		{
			get { return ignoreRegions; }
		}
		
		public static Option THRESHOLD
		{
			get { return threshold; }
		}
		
		public static Option LANGUAGE
		{
			get { return language; }
		}
		
		public static Option BALANCE_CURLY_BRACES
		{
			get { return balanceCurlyBraces; }
		}
		
		/// <summary> The option name.</summary>
		private readonly string name;
		
		/// <summary> Additional parameters, if any.</summary>
		private readonly string parameters;
		
		/// <summary> Option description</summary>
		private readonly string description;
		/// <summary> Options, keyed according to their name.</summary>
		private static java.util.Map options = new java.util.HashMap();
		
		/// <summary> Value suffix for options with arguments.</summary>
		internal const string ValueSeparator = "=";
		
		/// <summary> Constructs a new <code>Option</code> with the given name, parameters and
		/// description.
		/// 
		/// </summary>
		/// <param name="name">the option name.
		/// </param>
		public Option(string name, string parameters, string description)
		{
			// All three values are required so that getName, getParameters and getDescription
			// never return null.
			Assert.Require(name != null, "name can't be null");
			Assert.Require(parameters != null, "parameters can't be null");
			Assert.Require(description != null, "description can't be null");
			
			this.name = name;
			this.parameters = parameters;
			this.description = description;
			// Registration is keyed by name. A second option with the same name replaces the first
			// in the map, so valueOf and getValidOptions see only the latest one.
			options.put(name, this);
		}
		
		/// <summary>Returns the String representation of this Object.</summary>
		public override string ToString()
		{
			return this.name;
		}
		
		/// <summary>Returns the option name.</summary>
		public string getName()
		{
			return this.name;
		}
		
		/// <summary>Returns the string holding additional parameters.</summary>
		public string getParameters()
		{
			return this.parameters;
		}
		
		/// <summary>Returns the option description.</summary>
		public string getDescription()
		{
			return this.description;
		}
		
		/// <summary> Compares this option with the specified option by name. Returns a
		/// negative integer, zero, or a positive integer as this object is less
		/// than, equal to, or greater than the specified object.
		/// </summary>
		/// <param name="o">the Object to be compared.
		/// </param>
		/// <returns> a negative integer, zero, or a positive integer as this object
		/// is less than, equal to, or greater than the specified object.
		/// </returns>
		public int compareTo(Option o)
		{
			Assert.Require(o != null, "other can't be null");
			
			// Ordinal comparison keeps the ordering case-sensitive and independent of culture, so
			// "threshold" sorts after every name that starts with a capital letter.
			return string.CompareOrdinal(this.name, o.name);
		}
		
		public int compareTo(object obj)
		{
			// A non-Option argument fails the cast and throws InvalidCastException.
			return compareTo((Option) obj);
		}
		
		/// <summary> Gets a valid option corresponding to the specified String.
		/// 
		/// </summary>
		/// <param name="name">the option resresented as a String.
		/// 
		/// </param>
		/// <returns> the option.
		/// </returns>
		public static Option valueOf(object name)
		{
			// An unregistered name yields null from the map, and the requirement below rejects it.
			Option o = (Option) options.get(name);
			
			Assert.Require(o != null, "invalid name");
			
			return o;
		}
		
		public static java.util.SortedSet getValidOptions()
		{
			// Returns a new sorted copy on each call, ordered by compareTo, so changes to the set
			// do not touch the registry.
			return new java.util.TreeSet(options.values());
		}
		
		/// <summary> Tests if the specified string is a valid option name.</summary>
		public static bool isValidOption(string str)
		{
			return options.containsKey(str);
		}
		
		int System.IComparable.CompareTo(object o)
		{
			return compareTo(o);
		}
		/// <summary>
		/// Calling any static member runs the static constructor once, so every option above is
		/// registered before SimianMain adds its own.
		/// </summary>
		public static void InitializeStatics()
		{
		}
		
		/// <summary>
		/// C# runs the field initializer of the options map before this static constructor, so the
		/// map already exists when each constructor registers itself.
		/// </summary>
		static Option()
		{
			// Each name here is the key that valueOf and isValidOption accept. The parameter text
			// shows the expected form, either "[+|-]" or "=VALUE".
			ignoreLiterals = new Option("ignoreLiterals", "[+|-]", "Completely ignores all literals (strings, numbers and characters)");
			ignoreCharacters = new Option("ignoreCharacters", "[+|-]", "Completely ignores character literals");
			ignoreCharacterCase = new Option("ignoreCharacterCase", "[+|-]", "Matches character literals irrespective of case");
			ignoreStrings = new Option("ignoreStrings", "[+|-]", "Completely ignores the contents of strings");
			ignoreStringCase = new Option("ignoreStringCase", "[+|-]", "Matches string literals irrespective of case");
			ignoreNumbers = new Option("ignoreNumbers", "[+|-]", "Completely ignores numbers");
			ignoreIdentifiers = new Option("ignoreIdentifiers", "[+|-]", "Completely ignores identifiers");
			ignoreIdentifierCase = new Option("ignoreIdentifierCase", "[+|-]", "Matches identifiers irresepctive of case");
			ignoreVariableNames = new Option("ignoreVariableNames", "[+|-]", "Completely ignores variable names (fields, parameters and locals)");
			ignoreSubtypeNames = new Option("ignoreSubtypeNames", "[+|-]", "Matches on similar type names (eg. Reader and FilterReader)");
			balanceParentheses = new Option("balanceParentheses", "[+|-]", "Accounts for parentheses when breaking lines");
			ignoreBlocks = new Option("ignoreBlocks", "=START:END", "Ignores all lines between START/END");
			balanceSquareBrackets = new Option("balanceSquareBrackets", "[+|-]", "Accounts for square brackets when breaking lines");
			ignoreCurlyBraces = new Option("ignoreCurlyBraces", "[+|-]", "Completely ignores curly braces");
			ignoreModifiers = new Option("ignoreModifiers", "[+|-]", "Ignores modifiers (public, private, static, etc.)");
			ignoreRegions = new Option("ignoreRegions", "[+|-]", "Ignores all lines between #region/#endregion");
			threshold = new Option("threshold", "=COUNT", "Matches will contain at least the specified number of lines");
			language = new Option("language", "=LANG", "Assumes ALL files are in the specified language");
			balanceCurlyBraces = new Option("balanceCurlyBraces", "[+|-]", "Accounts for curly braces when breaking lines");
		}
	}
}

#pragma warning restore 1591
