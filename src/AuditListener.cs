using IKVM.Attributes;

namespace au.com.rendaro.simian
{
	[SourceFile(null)]
	public interface AuditListener
	{
		void startCheck(Options options);
		
		void endCheck();
		
		void fileProcessed(SourceFile sourceFile);
		
		void startSet(int lineCount);
		
		/// <summary>
		/// Reports one duplicated block in a source file, from startLine to endLine, within the
		/// current set; enclosed when it lies inside a larger set already reported.
		/// </summary>
		void block(SourceFile sourceFile, int startLine, int endLine, bool enclosed);
		
		void endSet();
	}
}
