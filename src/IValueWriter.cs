/*
 * Accepts strings, characters and doubles through append overloads, with startLine and flushLine
 * bracketing them; string text carries either an int mode or a quote character.
 */
using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public interface IValueWriter
	{
		void append(string text, int mode);
		
		void append(string text, char quote);
		
		void append(double value);
		
		void startLine(int number);
		
		void append(char value);
		
		void flushLine();
		
		/// <summary>
		/// The six mode constants take each value from 0 to 5 once.
		/// </summary>
		const int ModeUnclassified = 0;
		
		const int ModeFive = 5;
		
		const int ModeKeyword = 1;
		
		const int ModeVariableName = 4;
		
		const int ModePrimitiveType = 2;
		
		const int ModeTypeName = 3;
	}
}
