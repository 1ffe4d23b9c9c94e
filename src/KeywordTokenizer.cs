#pragma warning disable 1591

namespace au.com.rendaro.simian
{
	using java.util;

	/// <summary>
	/// Classifies each word as a keyword, primitive type, type name or other identifier before
	/// passing it on.
	/// </summary>
	internal sealed class KeywordTokenizer : TokenWriterDecorator
	{
		/// <summary>Primitive type names.</summary>
		private readonly java.util.Set primitiveTypes;
		
		/// <summary>Keywords; they may include the primitive types.</summary>
		private readonly java.util.Set keywords;
		
		public KeywordTokenizer(IValueWriter writer, java.util.Set primitiveTypes, java.util.Set keywords)
			: base(writer)
		{
			Assert.Require(primitiveTypes != null, "primitiveTypes can't be null");
			Assert.Require(keywords != null, "keywords can't be null");
			
			this.primitiveTypes = primitiveTypes;
			this.keywords = keywords;
		}
		
		/// <summary>
		/// Primitive types are tested first, since a keyword set can absorb them. A word starting
		/// with an upper-case letter is a type name.
		/// </summary>
		public override void  append(string s, int rep)
		{
			if (primitiveTypes.contains(s))
			{
				rep = IValueWriter.ModePrimitiveType;
			}
			else if (keywords.contains(s))
			{
				rep = IValueWriter.ModeKeyword;
			}
			else if (char.IsUpper(s[0]))
			{
				rep = IValueWriter.ModeTypeName;
			}
			else
			{
				rep = IValueWriter.ModeVariableName;
			}
			
			base.append(s, rep);
		}
	}
}

#pragma warning restore 1591
