/*
 * Holds a single public string field, common_log_file, and has no behavior.
 */
namespace ZalvaLin
{
	public class DshLog
	{
		public string common_log_file;

		public DshLog()
		{
		}
	}
}
