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
		/// current set.
		/// </summary>
		void block(SourceFile sourceFile, int startLine, int endLine, bool flag);
		
		void endSet();
	}
}
