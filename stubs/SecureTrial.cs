// Stand-in for the Kolsoft SecureTrial trial check: Form1 asks it, in the evaluation
// version, whether the trial period is still valid, and closes itself when it is not.
// This stand-in always refuses. Nothing changes that, and it contacts no address.
using System;

namespace Kolsoft.SecureTrial
{
	/// <summary>The trial check of the evaluation version.</summary>
	public class SecureTrial
	{
		/// <summary>The arguments (product, days, address, key) are ignored.</summary>
		public SecureTrial(string product, int days, string url, string key)
		{
		}

		/// <summary>Whether the trial period is valid: always false.</summary>
		public bool CheckTrialPeriod()
		{
			return false;
		}
	}
}
