/*
 * Maps a log type to a new, empty log entity: Program and Verify each get their own entity type,
 * and any other value yields null.
 */
using TimeMachine.Base.Interfaces;
using TimeMachine.Helpers;
using TimeMachine.Log;

namespace TimeMachine.Abstractions.Factories
{
	public static class LogEntityFactory
	{
		public static ILogEntity Get(LogType logType)
		{
			switch (logType)
			{
				case LogType.Program:
					return new ProgramLogEntity();
				case LogType.Verify:
					return new VerifyLogEntity();
				default:
					return null;
			}
		}
	}
}
