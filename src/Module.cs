/*
 * Process entry point that runs the Java main method inside the IKVM runtime. It returns 0 on
 * normal completion, and 1 after an escaping exception is passed to the thread group's uncaught
 * handler.
 */
using System;

internal class Module
{
	[STAThread]
	public static int Main()
	{
		int retvalue = 0;
		try
		{
			global::IKVM.Runtime.Startup.EnterMainThread();
			global::au.com.rendaro.simian.SimianMain.main(IKVM.Runtime.Startup.Glob());
		}
		catch (global::System.Exception x)
		{
			global::System.Exception y = global::IKVM.Runtime.Util.MapException(x);
			global::java.lang.Thread thr = global::java.lang.Thread.currentThread();
			thr.getThreadGroup().uncaughtException(thr, y);
			retvalue = 1;
		}
		finally
		{
			global::IKVM.Runtime.Startup.ExitMainThread();
		}
		return retvalue;
	}
}
