using System;
using System.Collections;
using System.IO;


namespace renravex
{
	/// <summary>
	/// Holds the techniques of one file: the exercise database or a pre-planned workout. Each
	/// record is nine comma-ended fields in the order of aTechnique's nine-argument constructor.
	/// </summary>
	public class allTechniques
	{
		public ArrayList Techniques = new ArrayList();
		ppcDb pdb = new ppcDb();

		public allTechniques()
		{
		}

		/// <summary>
		/// Replaces Techniques with the records of the file, read one char at a time; the line break
		/// in front of a record's first field is dropped. A missing file leaves Techniques empty.
		/// </summary>
		public void LoadWorkoutData(String filename)
		{
			Techniques = new ArrayList();
			StreamReader reader = null;
			try
			{
				reader = new StreamReader(filename);
				char[] tmp = new char[500];
				String[] fields = new String[9];
				int tmp_cnt = 0;
				int field_cnt = 0;
				while (reader.Peek() >= 0)
				{
					reader.Read(tmp, tmp_cnt, 1);
					if (tmp[tmp_cnt] == ',')
					{
						int offset = 0;
						if (field_cnt == 0)
						{
							if (tmp[0] == '\r' || tmp[0] == '\n') offset++;
							if (tmp[1] == '\r' || tmp[1] == '\n') offset++;
						}
						fields[field_cnt] = new String(tmp, offset, tmp_cnt - offset);
						field_cnt++;
						if (field_cnt == 9)
						{
							Techniques.Add(new aTechnique(fields[0], fields[1], fields[2], fields[3],
								fields[4], fields[5], fields[6], fields[7], fields[8]));
							field_cnt = 0;
						}
						tmp_cnt = 0;
					}
					else
					{
						tmp_cnt++;
					}
				}
				reader.Close();
			}
			catch
			{
				if (reader != null)
					reader.Close();
			}
		}

		//Size in bytes of techniques.dat in the data folder, 0 when it is missing
		public long getDBSize()
		{
			String filename = pdb.getDbDir(pdb.TECHNIQUES_FILENAME);
			if (filename == null || !File.Exists(filename))
				return 0;
			return new FileInfo(filename).Length;
		}
	}
}
