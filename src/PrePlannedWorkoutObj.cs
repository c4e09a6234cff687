using System;


namespace renravex
{
	/// <summary>
	/// Reads the descriptions of a pre-planned workout (.pdb) file: the record whose equipment is
	/// DESCR holds the short description in its technique field and the long one in its notes.
	/// </summary>
	public class PrePlannedWorkoutObj
	{
		ppcDb pdb = new ppcDb();

		public PrePlannedWorkoutObj()
		{
		}

		private aTechnique getDescr(String filename)
		{
			allTechniques alltechs = new allTechniques();
			alltechs.LoadWorkoutData(pdb.getDbDir(filename));
			foreach (aTechnique at in alltechs.Techniques)
			{
				if (at.equipmentName.Equals("DESCR"))
					return at;
			}
			return null;
		}

		//The short description the Pre-Planned tree groups files under; the file name when it has none
		public String getShortDescr(String filename)
		{
			aTechnique at = getDescr(filename);
			if (at == null)
				return filename;
			return at.techniqueName;
		}

		public String getLongDescr(String filename)
		{
			if (filename == null)
				return "You must first drill down to a workout.";
			aTechnique at = getDescr(filename);
			if (at == null)
				return filename;
			return at.Notes;
		}
	}
}
