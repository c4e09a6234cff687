using System;
using System.Globalization;
using System.IO;
using System.Reflection;


namespace renravex
{
	/// <summary>
	/// Names the data files and finds them in the data folder, the folder that holds the program.
	/// Every record is a line of comma-ended fields.
	/// </summary>
	public class ppcDb
	{
		public String VITALINFOFILENAME                 = "vitalinfo.dat";
		public String STRENGTH_TRAINING_TODAY_FILENAME  = "todays_workout.dat";
		public String STRENGTHTRAINING_HIST_FILENAME    = "workout_hist.dat";
		public String CARDIO_TODAY_FILENAME             = "todays_cardio.dat";
		public String CARDIO_HIST_FILENAME              = "cardio_hist.dat";
		public String CARDIO_DEMO_HIST_FILENAME         = "cardio_demo_hist.dat";
		public String FITTEST_TODAY_FILENAME            = "todays_fittest.dat";
		public String FITTEST_HIST_FILENAME             = "fittest_hist.dat";
		public String TECHNIQUES_FILENAME               = "techniques.dat";

		public ppcDb()
		{
		}

		/// <summary>
		/// The data folder when filename is null, else the full path of that file in it; null when
		/// the folder can't be found.
		/// </summary>
		public String getDbDir(String filename)
		{
			String dir;
			try
			{
				dir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			}
			catch
			{
				return null;
			}
			if (dir == null || dir.Length <= 0)
				return null;
			if (filename == null)
				return dir;
			return Path.Combine(dir, filename);
		}

		//Today as yyyy-MM-dd; the strength and cardio readers take year, month and day by position
		public String getTodayDate()
		{
			return DateTime.Today.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
		}

		//The day as MM/dd/yy in any culture
		public String getFormatedDate(DateTime dt)
		{
			return dt.ToString("MM/dd/yy", CultureInfo.InvariantCulture);
		}

		public bool FileExists(String filename)
		{
			String fullname = getDbDir(filename);
			return fullname != null && File.Exists(fullname);
		}

		public void DeleteFile(String filename)
		{
			String fullname = getDbDir(filename);
			if (fullname != null && File.Exists(fullname))
				File.Delete(fullname);
		}

		/// <summary>
		/// Appends one line to the file, creating it when missing. Returns 0, or -1 when it fails.
		/// </summary>
		public int savedata(String filename, String line)
		{
			String fullname = getDbDir(filename);
			if (fullname == null)
				return -1;
			System.IO.StreamWriter sw = null;
			try
			{
				sw = File.AppendText(fullname);
				sw.WriteLine(line);
				sw.Close();
			}
			catch
			{
				if (sw != null)
					sw.Close();
				return -1;
			}
			return 0;
		}
	}
}
