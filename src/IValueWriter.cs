using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public interface IValueWriter
	{
		void append(string name, int value);
		
		void append(string name, char value);
		
		void append(double value);
		
		void startLine(int value);
		
		void append(char value);
		
		void flushLine();
		
		/// <summary>
		/// Mode values run from 0 to 5; they are declared out of numeric order, so read them by
		/// value, not position.
		/// </summary>
		const int ModeZero = 0;
		
		const int ModeFive = 5;
		
		const int ModeOne = 1;
		
		const int ModeFour = 4;
		
		const int ModeTwo = 2;
		
		const int ModeThree = 3;
	}
}
