/*
 * Keeps one boolean flag per instance: setEvalVersionState stores it, getEvalState returns it, and
 * a new instance starts with false.
 */
namespace renravex
{
	/// <summary>
	/// Summary description for evalVersion.
	/// </summary>
	public class evalVersion
	{
		private const long HKEY_LOCAL_MACHINE = 0x80000002;
		private const long KEY_QUERY_VALUE = 0x1;

		private bool is_eval_version;

		public evalVersion()
		{
		}

		public void setEvalVersionState(bool state)
		{
			is_eval_version = state;
		}

		public bool getEvalState()
		{
			return is_eval_version;
		}

	}
}
