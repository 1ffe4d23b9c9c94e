/*
 * Holds check settings in a sorted map keyed by Option, where the presence of a key is what turns
 * an option on. A true boolean stores Boolean.TRUE, while false or null removes the key. The
 * threshold and the language live in the same map as typed values. Equality, hashing and text form
 * all come from the map's contents.
 */
using IKVM.Attributes;
using System;
using System.Runtime.CompilerServices;
using java.util;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public sealed class Options : java.lang.Object
	{
		[Modifiers(Modifiers.Private | Modifiers.Final)]
		private java.util.Map options;

		public const int MINIMUM_THRESHOLD = 2;

		public const int DEFAULT_THRESHOLD = 6;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Options()
		{
			// A new instance starts at a threshold of 6 with the five listed options switched on;
			// every other option is absent.
			this.options = new java.util.TreeMap();
			setThreshold(DEFAULT_THRESHOLD);
			setOption(Option.IGNORE_MODIFIERS, true);
			setOption(Option.IGNORE_CURLY_BRACES, true);
			setOption(Option.IGNORE_CHARACTER_CASE, true);
			setOption(Option.IGNORE_STRING_CASE, true);
			setOption(Option.IGNORE_IDENTIFIER_CASE, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int getThreshold()
		{
			// The cast relies on the threshold being stored as an Integer, as setThreshold does.
			return ((java.lang.Integer)getOption(Option.THRESHOLD)).intValue();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool hasOption(Option option)
		{
			Assert.Require(!object.ReferenceEquals(option, null), "option can't be null");
			return this.options.containsKey(option);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public object getOption(Option option)
		{
			Assert.Require(!object.ReferenceEquals(option, null), "option can't be null");
			return this.options.get(option);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setThreshold(int threshold)
		{
			// A value below 2 raises IllegalStateException and leaves the stored threshold
			// unchanged.
			Assert.Require(threshold >= MINIMUM_THRESHOLD, "threshold can't be less than 2");
			setOption(Option.THRESHOLD, new java.lang.Integer(threshold));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setOption(Option option, bool value)
		{
			// False maps to null, so the key is removed rather than stored, and hasOption then
			// reports false.
			setOption(option, value ? java.lang.Boolean.TRUE : null);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setOption(Option option, object value)
		{
			if (value != null)
			{
				this.options.put(option, value);
			}
			else
			{
				this.options.remove(option);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public java.util.Map getOptions()
		{
			// Callers get a read-only view, which still shows later changes made through this
			// object.
			return Collections.unmodifiableMap(this.options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int hashCode()
		{
			return this.options.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool equals(object obj)
		{
			if (object.ReferenceEquals(this, obj))
			{
				return true;
			}
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			Options other = (Options)obj;
			return this.options.Equals(other.options);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			return this.options.ToString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Language getLanguage()
		{
			return (Language)this.getOption(Option.LANGUAGE);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void setLanguage(Language language)
		{
			this.setOption(Option.LANGUAGE, language);
		}
	}
}
