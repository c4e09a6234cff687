using System;
using System.Diagnostics;
using System.IO;


namespace renravex
{
	/// <summary>
	/// Finds a technique's video in the data folder and plays it in the handheld's media player.
	/// </summary>
	public class VideoHandler
	{
		ppcDb pdb = new ppcDb();

		public VideoHandler()
		{
		}

		//Full path of the technique's video file when it exists, else null
		public String Srch4Video(aTechnique at)
		{
			if (at.VideoFile == null || at.VideoFile.Length <= 0)
				return null;
			String fullname = pdb.getDbDir(at.VideoFile);
			if (fullname == null || !File.Exists(fullname))
				return null;
			return fullname;
		}

		public void launchwmplayer(String filename)
		{
			ProcessStartInfo psi = new ProcessStartInfo("wmplayer.exe", "\"" + filename + "\"");
			psi.UseShellExecute = false;
			Process.Start(psi);
		}
	}
}
