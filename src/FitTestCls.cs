/*
 * Rates a fitness test result against age and sex bands and stores it as a comma-separated record
 * through ppcDb. save2db is the entry point. For push ups, sit ups, sit and reach and vertical
 * jump it first calls calcAge, which reloads sex and birth year from the vital info file through
 * getVitalInfo. It then calls parseFitTstData to split the pipe-delimited result, getCM for the
 * two distance tests, and one of the four norm methods to pick a rating. These steps pass values
 * through public fields, so getVitalInfo and parseFitTstData must run before the fields they fill
 * are read, and any other test name is stored with the rating "N/A".
 */
using System;


namespace renravex
{
	/// <summary>
	/// Each instance keeps the values of its last save2db call in public fields, so successive
	/// calls on one instance overwrite each other's sex, parsed data and Norms.
	/// </summary>
	internal class FitTestCls
	{

		/// <summary>
		/// First comma field of the vital info file, with up to two leading CR or LF characters
		/// removed; save2db passes it to the norm methods, which treat exactly "Male" as male and
		/// any other non-null text, including "male", as female.
		/// </summary>
		public String sex;
		/// <summary>
		/// height_cm, birthyr and entrydate are the second, third and fourth comma fields of the
		/// vital info file, taken as written; calcAge parses birthyr with Int32.Parse.
		/// </summary>
		public String height_cm;
		public String birthyr;
		public String entrydate;
		/// <summary>
		/// Rating text placed in the saved record; save2db resets it to NOT_AVAIL at the start of
		/// every call.
		/// </summary>
		public String Norms;

		/// <summary>
		/// Third pipe field of the test data; for "47|CMS|1||||45.35|4302.0381" it is "1".
		/// </summary>
		public String ParsedDataSecs; 
		/// <summary>
		/// Second pipe field, "CMS" in that example; getCM compares it with "CMs" ignoring case.
		/// </summary>
		public String ParsedDataUnits;
		/// <summary>
		/// First pipe field, "47" in that example; save2db and getCM parse it as the score.
		/// </summary>
		public String ParsedDataGenericData;

		/// <summary>
		/// Supplies the vital info and results file names, the date text and the save call.
		/// </summary>
		ppcDb pdb = new ppcDb();

		//Results Categories
		public String SELECT_TEST             = "Select Test";
		/// <summary>
		/// save2db matches the test name against these texts with case-sensitive Equals, so a
		/// caller must pass them exactly; only Push Ups, Sit Ups, Sit and Reach and Vertical Jump
		/// get a rating.
		/// </summary>
		public String DASH_TEST               = "Dash";
		public String PRO_AGILITY_TEST        = "Pro Agility";
		public String DOT_DRILL_TEST          = "Dot Drill";
		public String BENCH_PRESS_TEST        = "Bench Press";
		public String VERTICAL_JUMP_TEST      = "Vertical Jump";
		public String DIPS_TEST               = "Dips";
		public String PUSH_UPS_TEST           = "Push Ups";
		public String CHIN_UPS_TEST           = "Chin Ups";
		public String SIT_UPS_TEST            = "Sit Ups";
		public String ONERM_MAX_TEST_BENCH_PRESS        = "1 Rep Max - Bench Press";
		public String ONERM_MAX_TEST_LAT_PULL           = "1 Rep Max - Lat Pull";
		public String ONERM_MAX_TEST_LEG_PRESS          = "1 Rep Max - Leg Press";
		public String ONERM_MAX_TEST_ARM_CURL           = "1 Rep Max - Arm Curl";
		public String SIT_AND_REACH_TEST      = "Sit and Reach";
		public String TRUNK_ROTATION_TEST     = "Trunk Rotation";

		/// <summary>
		/// Default rating, and the value each norm method returns when no branch returned earlier.
		/// </summary>
		public String NOT_AVAIL               = "N/A";

		public FitTestCls()
		{
		}


		/// <summary>
		/// Fills ParsedDataGenericData, ParsedDataUnits and ParsedDataSecs from the text before the
		/// first, second and third '|' and ignores the rest; it returns 0 whenever it returns. The
		/// data needs at least three delimiters: with fewer, IndexOf returns -1, Substring throws
		/// ArgumentOutOfRangeException, and the fields set so far keep their new values. Tracing
		/// the example: the first '|' at 2 gives "47", the next at 6 gives length 6-2-1=3 and
		/// "CMS", and the next at 8 gives length 1 and "1".
		/// </summary>
		public int parseFitTstData(String tstdata)
		{
			//example: tstdata is 47|CMS|1||||45.35|4302.0381
			

		 
			//index of first delimiter
			int curindx = tstdata.IndexOf("|");

			//copy everything from beginning to 1st delimiter 
			ParsedDataGenericData = tstdata.Substring(0,curindx);

			//Add 1 so curindx is beginning of next data
			int begin_index = curindx;
			// Searching from one past the previous delimiter skips it, and len counts only the
			// characters between the two delimiters, so an empty field such as "||" gives length
			// 0.
			curindx = tstdata.IndexOf("|", begin_index+1);
			int len = curindx - begin_index - 1;

			ParsedDataUnits = tstdata.Substring(begin_index+1, len);

			// Each step reuses the last delimiter position as its start, so the three fields can
			// only be read in this order.
			begin_index = curindx;
			curindx = tstdata.IndexOf("|", begin_index+1);
			len = curindx - begin_index - 1;

			ParsedDataSecs = tstdata.Substring(begin_index+1, len);
			return 0;
		}

		/// <summary>
		/// Reads the vital info file one character at a time into a 500-character buffer, cutting a
		/// field at each comma, and stores the first four fields in sex, height_cm, birthyr and
		/// entrydate. Returns 0 once the fourth comma is read, and -1 if the file ends earlier or
		/// any exception occurs, such as a missing file. A field must be under 500 characters,
		/// because the 500th character fills the buffer and the next Read past its end throws,
		/// which also gives -1. Only commas end fields, so line breaks stay inside the field they
		/// fall in.
		/// </summary>
		private int getVitalInfo()
		{
			String filename = pdb.getDbDir(pdb.VITALINFOFILENAME);
			System.IO.StreamReader reader = null;
	              
			try
			{
				reader = new System.IO.StreamReader(filename);
				char[] tmp = new char[500];
				int tmp_cnt = 0;
				int field_cnt = 0;
				// Peek returns -1 at the end of the file, which ends the loop.
				while (reader.Peek() >= 0)
				{

					// Reads one character into the slot after the current field's text, so tmp
					// holds only the field being built.
					reader.Read(tmp, tmp_cnt, 1);
					if (tmp[tmp_cnt] == ',')
					{
						field_cnt++;
						// Overwrites the comma; the String constructors below take tmp_cnt
						// characters, so neither the comma nor this '\0' becomes part of the
						// value.
						tmp[tmp_cnt] = '\0';
						if (field_cnt == 1)
						{
							int offset=0;
							// Checks the first two buffer positions for CR or LF left from the
							// previous line, so "\r\nMale," gives offset 2, length 6-2=4 and sex
							// "Male".
							if (tmp[0] == '\r' || tmp[0] == '\n') offset++;
							if (tmp[1] == '\r' || tmp[1] == '\n') offset++;
							sex = new String(tmp, offset, tmp_cnt - offset);
						}
						else if (field_cnt == 2)
							height_cm = new String(tmp, 0, tmp_cnt);
						else if (field_cnt == 3)
							birthyr = new String(tmp, 0, tmp_cnt);
						else if (field_cnt == 4)
						{
							// The fourth field completes the record, so the reader is closed and
							// the rest of the file is not read.
							entrydate = new String(tmp, 0, tmp_cnt);
							reader.Close();
							return 0;
						}
						// Restarts the buffer so the next field is copied from index 0.
						tmp_cnt = 0;
					}
					else
					{
						tmp_cnt++;
					}
                
				}
				// The file ended before a fourth comma; fields already assigned in this call keep
				// their new values.
				reader.Close();
				return -1;

			}
			catch
			{
				// reader is still null when the StreamReader constructor itself threw.
				if (reader != null)
					reader.Close();
				return -1;
			}
		}

		//Returns true when str is a number
		public bool isNumeric(String data)
		{
			// Double.Parse follows the current culture's number format, and only FormatException
			// is caught, so other exceptions, such as ArgumentNullException for null, reach the
			// caller.
			try
			{
				Double.Parse(data);
			}
			catch (System.FormatException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Calls getVitalInfo every time, so the file is reread for each rated test. Returns the
		/// current year minus the birth year, whether or not the birthday has passed this year, or
		/// -1 when the file cannot be read or the birth year is empty. A birth year that is not an
		/// integer makes Int32.Parse throw to the caller. A -1 age matches no band, so the norm
		/// methods answer "Age out of range".
		/// </summary>
		private int calcAge()
		{
			if (getVitalInfo()== -1)
				return -1;

			if (birthyr == null)
				return -1;
			// A record such as "Male,180,,x," leaves birthyr empty.
			if (birthyr.Length == 0)
				return -1;

			// Only the year of today's date takes part in the age.
			int curyr = DateTime.Today.Year;
			int birth_yr = System.Int32.Parse(birthyr);
			int age = curyr - birth_yr;
			return age;
		}

		/// <summary>
		/// Converts the parsed value to centimetres. The units match ignores case, so "CMS" as in
		/// the parseFitTstData example is taken as centimetres too.
		/// </summary>
		private double getCM()
		{
			// Parses the first pipe field; text that is not a number makes Double.Parse throw
			// FormatException to the caller.
			double val = System.Double.Parse(ParsedDataGenericData);
			if (ParsedDataUnits.Equals("CMs", StringComparison.OrdinalIgnoreCase))
				return val;
			// Any units text other than "CMs" in some casing, including an empty one, goes through
			// metricCalc.InchesToCMs.
			metricCalc mc = new metricCalc();
			return mc.InchesToCMs(val);
		}

		/// <summary>
		/// Builds one record from the user, the test name, the raw data, the rating and today's
		/// date, hands it to pdb.savedata with the results file name, and returns savedata's
		/// result. The raw data is stored unchanged whether or not it was rated.
		/// </summary>
		public int save2db(String FitTst, String User, String data)
		{
			// Without this reset, a test that gets no rating would store the previous call's
			// rating.
			Norms = NOT_AVAIL;
			int age = -1;
			double cms;

			if (FitTst.Equals(PUSH_UPS_TEST))
			{
				// calcAge fills sex as a side effect before the norm call reads it; on a new
				// instance whose vital info file cannot be read, sex stays null and sex.Equals
				// throws NullReferenceException.
				age = calcAge();
				parseFitTstData(data);
				// Int32.Parse needs a whole-number count, so a score of "47.5" throws
				// FormatException.
				Norms = pushup_norms(age, sex, System.Int32.Parse(ParsedDataGenericData));
			}
			else if (FitTst.Equals(SIT_AND_REACH_TEST))
			{
				age = calcAge();
				parseFitTstData(data);
				// The sit and reach bands are compared with centimetres, so the value is converted
				// first.
				cms = getCM();
				Norms = sitreach_norms(age, sex, cms); 
			}
			else if (FitTst.Equals(SIT_UPS_TEST))
			{
				age = calcAge();
				parseFitTstData(data);
				// The same whole-number rule as for push ups applies to the sit-up count.
				Norms = situp_norms(age, sex, System.Int32.Parse(ParsedDataGenericData));
			}
			else if (FitTst.Equals(VERTICAL_JUMP_TEST))
			{
				age = calcAge();
				parseFitTstData(data);
				// Converted to centimetres the same way as sit and reach before the jump is rated.
				cms = getCM();
				Norms = verticaljump_norms(age, sex, cms); 
			}

			// MM/dd/yy in any culture, the form FitTestRep1 reads.
			String d = pdb.getFormatedDate(DateTime.Today);

			// The record ends with a comma after the date, and data keeps its '|' delimiters
			// inside a single comma field.
			String tstData = User+","+FitTst+","+data+","+Norms+","+d+",";

			return pdb.savedata(pdb.FITTEST_TODAY_FILENAME, tstData);


		}

		/// <summary>
		/// Picks a rating from two sets of six age bands, 15-19 up to 60-69: one set for sex
		/// exactly "Male" and one for any other value. Ages outside 15-69 give "Age out of range".
		/// Within each band, five count ranges leave no gaps, so every count gets Excellent, Very
		/// Good, Good, Fair or Needs Improvement. For example, a male aged 25 with 30 push ups
		/// falls in the 20-29 band and the 29-35 range, giving "Very Good".
		/// </summary>
		public String pushup_norms(int age, String sex, int fit_test_result)
		{

			if (sex.Equals("Male"))
			{
				// Each band tests from the highest count downward, and the first matching range
				// returns.
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 39)
						return "Excellent";
					else if (fit_test_result>=29 && fit_test_result<=38)
						return "Very Good";
					else if (fit_test_result>=23 && fit_test_result<=28)
						return "Good";
					else if (fit_test_result>=18 && fit_test_result<=22)
						return "Fair";
					else if (fit_test_result<=17)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 36)
						return "Excellent";
					else if (fit_test_result>=29 && fit_test_result<=35)
						return "Very Good";
					else if (fit_test_result>=22 && fit_test_result<=28)
						return "Good";
					else if (fit_test_result>=17 && fit_test_result<=21)
						return "Fair";
					else if (fit_test_result<=16)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					// A male aged 35 with exactly 30 push ups is rated Excellent, while 29 is Very
					// Good.
					if (fit_test_result >= 30)
						return "Excellent";
					else if (fit_test_result>=22 && fit_test_result<=29)
						return "Very Good";
					else if (fit_test_result>=17 && fit_test_result<=21)
						return "Good";
					else if (fit_test_result>=12 && fit_test_result<=16)
						return "Fair";
					else if (fit_test_result<=11)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=17 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=13 && fit_test_result<=16)
						return "Good";
					else if (fit_test_result>=10 && fit_test_result<=12)
						return "Fair";
					else if (fit_test_result<=9)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					if (fit_test_result >= 21)
						return "Excellent";
					else if (fit_test_result>=13 && fit_test_result<=20)
						return "Very Good";
					else if (fit_test_result>=10 && fit_test_result<=12)
						return "Good";
					else if (fit_test_result>=7 && fit_test_result<=9)
						return "Fair";
					else if (fit_test_result<=6)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					// Last male band; ages 70 and over, and the -1 from calcAge, fall to the else
					// below.
					if (fit_test_result >= 18)
						return "Excellent";
					else if (fit_test_result>=11 && fit_test_result<=17)
						return "Very Good";
					else if (fit_test_result>=8 && fit_test_result<=10)
						return "Good";
					else if (fit_test_result>=5 && fit_test_result<=7)
						return "Fair";
					else if (fit_test_result<=4)
						return "Needs Improvement";
				}
				else
					return "Age out of range";

			}

			else
			{
				// Any sex text other than exactly "Male" lands here, "male" included.
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 33)
						return "Excellent";
					else if (fit_test_result>=25 && fit_test_result<=32)
						return "Very Good";
					else if (fit_test_result>=18 && fit_test_result<=24)
						return "Good";
					else if (fit_test_result>=12 && fit_test_result<=17)
						return "Fair";
					else if (fit_test_result<=11)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 30)
						return "Excellent";
					else if (fit_test_result>=21 && fit_test_result<=29)
						return "Very Good";
					else if (fit_test_result>=15 && fit_test_result<=20)
						return "Good";
					else if (fit_test_result>=10 && fit_test_result<=14)
						return "Fair";
					else if (fit_test_result<=9)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					if (fit_test_result >= 27)
						return "Excellent";
					else if (fit_test_result>=20 && fit_test_result<=26)
						return "Very Good";
					else if (fit_test_result>=13 && fit_test_result<=19)
						return "Good";
					else if (fit_test_result>=8 && fit_test_result<=12)
						return "Fair";
					else if (fit_test_result<=7)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 24)
						return "Excellent";
					else if (fit_test_result>=15 && fit_test_result<=23)
						return "Very Good";
					else if (fit_test_result>=11 && fit_test_result<=14)
						return "Good";
					else if (fit_test_result>=5 && fit_test_result<=10)
						return "Fair";
					else if (fit_test_result<=4)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					// A female aged 55 with 6 push ups falls in the 2-6 range and is rated Fair.
					if (fit_test_result >= 21)
						return "Excellent";
					else if (fit_test_result>=11 && fit_test_result<=20)
						return "Very Good";
					else if (fit_test_result>=7 && fit_test_result<=10)
						return "Good";
					else if (fit_test_result>=2 && fit_test_result<=6)
						return "Fair";
					else if (fit_test_result<=1)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					if (fit_test_result >= 17)
						return "Excellent";
					else if (fit_test_result>=12 && fit_test_result<=16)
						return "Very Good";
					else if (fit_test_result>=5 && fit_test_result<=11)
						return "Good";
					else if (fit_test_result>=2 && fit_test_result<=4)
						return "Fair";
					else if (fit_test_result<=1)
						return "Needs Improvement";
				}
				else
					return "Age out of range";
			}

			return NOT_AVAIL;
		}

		/// <summary>
		/// The result is a double in centimetres and the bands are integer ranges, so it is rated by
		/// its whole centimetres: 38.5 for a male aged 15 to 19 is in the 34 to 38 band.
		/// </summary>
		public String sitreach_norms(int age, String sex, double fit_test_result)
		{
			// Without the floor, a value between two whole numbers, such as 33.5 for a male aged
			// 15 to 19, would match neither the 29-33 nor the 34-38 range and would fall through
			// to NOT_AVAIL.
			fit_test_result = Math.Floor(fit_test_result);

			// Uses the same layout as pushup_norms, applied to the floored centimetres: six age
			// bands per sex, with five gap-free ranges each.
			if (sex.Equals("Male"))
			{
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 39)
						return "Excellent";
					else if (fit_test_result>=34 && fit_test_result<=38)
						return "Very Good";
					else if (fit_test_result>=29 && fit_test_result<=33)
						return "Good";
					else if (fit_test_result>=24 && fit_test_result<=28)
						return "Fair";
					else if (fit_test_result<=23)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 40)
						return "Excellent";
					else if (fit_test_result>=34 && fit_test_result<=39)
						return "Very Good";
					else if (fit_test_result>=30 && fit_test_result<=33)
						return "Good";
					else if (fit_test_result>=25 && fit_test_result<=29)
						return "Fair";
					else if (fit_test_result<=24)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					if (fit_test_result >= 38)
						return "Excellent";
					else if (fit_test_result>=33 && fit_test_result<=37)
						return "Very Good";
					else if (fit_test_result>=28 && fit_test_result<=32)
						return "Good";
					else if (fit_test_result>=23 && fit_test_result<=27)
						return "Fair";
					else if (fit_test_result<=22)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 35)
						return "Excellent";
					else if (fit_test_result>=29 && fit_test_result<=34)
						return "Very Good";
					else if (fit_test_result>=24 && fit_test_result<=28)
						return "Good";
					else if (fit_test_result>=18 && fit_test_result<=23)
						return "Fair";
					else if (fit_test_result<=17)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					// A male aged 52 reaching 30.7 cm floors to 30, which is in the 28-34 range
					// and rated Very Good.
					if (fit_test_result >= 35)
						return "Excellent";
					else if (fit_test_result>=28 && fit_test_result<=34)
						return "Very Good";
					else if (fit_test_result>=24 && fit_test_result<=27)
						return "Good";
					else if (fit_test_result>=16 && fit_test_result<=23)
						return "Fair";
					else if (fit_test_result<=15)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					if (fit_test_result >= 33)
						return "Excellent";
					else if (fit_test_result>=25 && fit_test_result<=32)
						return "Very Good";
					else if (fit_test_result>=20 && fit_test_result<=24)
						return "Good";
					else if (fit_test_result>=15 && fit_test_result<=19)
						return "Fair";
					else if (fit_test_result<=14)
						return "Needs Improvement";
				}
				else
					return "Age out of range";

			}

			else
			{
				// A female aged 18 reaching 43.2 cm floors to 43 and is rated Excellent.
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 43)
						return "Excellent";
					else if (fit_test_result>=38 && fit_test_result<=42)
						return "Very Good";
					else if (fit_test_result>=34 && fit_test_result<=37)
						return "Good";
					else if (fit_test_result>=29 && fit_test_result<=33)
						return "Fair";
					else if (fit_test_result<=28)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 41)
						return "Excellent";
					else if (fit_test_result>=37 && fit_test_result<=40)
						return "Very Good";
					else if (fit_test_result>=33 && fit_test_result<=36)
						return "Good";
					else if (fit_test_result>=28 && fit_test_result<=32)
						return "Fair";
					else if (fit_test_result<=27)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					if (fit_test_result >= 41)
						return "Excellent";
					else if (fit_test_result>=36 && fit_test_result<=40)
						return "Very Good";
					else if (fit_test_result>=32 && fit_test_result<=35)
						return "Good";
					else if (fit_test_result>=27 && fit_test_result<=31)
						return "Fair";
					else if (fit_test_result<=26)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 38)
						return "Excellent";
					else if (fit_test_result>=34 && fit_test_result<=37)
						return "Very Good";
					else if (fit_test_result>=30 && fit_test_result<=33)
						return "Good";
					else if (fit_test_result>=25 && fit_test_result<=29)
						return "Fair";
					else if (fit_test_result<=24)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					if (fit_test_result >= 39)
						return "Excellent";
					else if (fit_test_result>=33 && fit_test_result<=38)
						return "Very Good";
					else if (fit_test_result>=30 && fit_test_result<=32)
						return "Good";
					else if (fit_test_result>=25 && fit_test_result<=29)
						return "Fair";
					else if (fit_test_result<=24)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					if (fit_test_result >= 35)
						return "Excellent";
					else if (fit_test_result>=31 && fit_test_result<=34)
						return "Very Good";
					else if (fit_test_result>=27 && fit_test_result<=30)
						return "Good";
					else if (fit_test_result>=23 && fit_test_result<=26)
						return "Fair";
					else if (fit_test_result<=22)
						return "Needs Improvement";
				}
				else
					return "Age out of range";
			}
			return NOT_AVAIL;

		}

		/// <summary>
		/// Uses the same age and sex layout with integer counts. All twelve bands rate 25 or more
		/// as Excellent, so the bands differ only below 25. For example, a female aged 45 with 12
		/// sit ups is in the 11-18 range and rated Good.
		/// </summary>
		public String situp_norms(int age, String sex, int fit_test_result)
		{

			if (sex.Equals("Male"))
			{
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=23 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=21 && fit_test_result<=22)
						return "Good";
					else if (fit_test_result>=16 && fit_test_result<=20)
						return "Fair";
					else if (fit_test_result<=15)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=21 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=16 && fit_test_result<=20)
						return "Good";
					else if (fit_test_result>=11 && fit_test_result<=15)
						return "Fair";
					else if (fit_test_result<=10)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					// A male aged 33 with 16 sit ups is in the 15-17 range and rated Good.
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=18 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=15 && fit_test_result<=17)
						return "Good";
					else if (fit_test_result>=11 && fit_test_result<=14)
						return "Fair";
					else if (fit_test_result<=10)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=18 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=13 && fit_test_result<=17)
						return "Good";
					else if (fit_test_result>=6 && fit_test_result<=12)
						return "Fair";
					else if (fit_test_result<=5)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=17 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=11 && fit_test_result<=16)
						return "Good";
					else if (fit_test_result>=8 && fit_test_result<=10)
						return "Fair";
					else if (fit_test_result<=7)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=16 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=11 && fit_test_result<=15)
						return "Good";
					else if (fit_test_result>=6 && fit_test_result<=10)
						return "Fair";
					else if (fit_test_result<=5)
						return "Needs Improvement";
				}
				else
					return "Age out of range";

			}

			else
			{
				// Any sex text other than exactly "Male" uses these bands.
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=22 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=17 && fit_test_result<=21)
						return "Good";
					else if (fit_test_result>=12 && fit_test_result<=16)
						return "Fair";
					else if (fit_test_result<=11)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=18 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=14 && fit_test_result<=17)
						return "Good";
					else if (fit_test_result>=5 && fit_test_result<=13)
						return "Fair";
					else if (fit_test_result<=4)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=19 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=10 && fit_test_result<=18)
						return "Good";
					else if (fit_test_result>=6 && fit_test_result<=9)
						return "Fair";
					else if (fit_test_result<=5)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=19 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=11 && fit_test_result<=18)
						return "Good";
					else if (fit_test_result>=4 && fit_test_result<=10)
						return "Fair";
					else if (fit_test_result<=3)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=19 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=10 && fit_test_result<=18)
						return "Good";
					else if (fit_test_result>=6 && fit_test_result<=9)
						return "Fair";
					else if (fit_test_result<=5)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					// In the oldest female band, 3 sit ups is Fair and 2 is Needs Improvement.
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=17 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=8 && fit_test_result<=16)
						return "Good";
					else if (fit_test_result>=3 && fit_test_result<=7)
						return "Fair";
					else if (fit_test_result<=2)
						return "Needs Improvement";
				}
				else
					return "Age out of range";
			}
			return NOT_AVAIL;

		}

		/// <summary>
		/// Result in centimetres from getCM. As with sit and reach, it is rated by its whole
		/// centimetres, so 39.5 for a male aged 30 to 39 is in the 31 to 39 band.
		/// </summary>
		public  String verticaljump_norms(int age, String sex, double fit_test_result)
		{
			// Floored for the same reason as in sitreach_norms: 45.5 for a male aged 15 to 19
			// would otherwise fall between the 42-45 and 46-50 ranges.
			fit_test_result = Math.Floor(fit_test_result);

			// Same layout again: a male aged 25 jumping 55.9 cm floors to 55, which is in the
			// 54-57 range and rated Very Good.
			if (sex.Equals("Male"))
			{
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 56)
						return "Excellent";
					else if (fit_test_result>=51 && fit_test_result<=55)
						return "Very Good";
					else if (fit_test_result>=46 && fit_test_result<=50)
						return "Good";
					else if (fit_test_result>=42 && fit_test_result<=45)
						return "Fair";
					else if (fit_test_result<=41)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 58)
						return "Excellent";
					else if (fit_test_result>=54 && fit_test_result<=57)
						return "Very Good";
					else if (fit_test_result>=48 && fit_test_result<=53)
						return "Good";
					else if (fit_test_result>=42 && fit_test_result<=47)
						return "Fair";
					else if (fit_test_result<=41)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					if (fit_test_result >= 52)
						return "Excellent";
					else if (fit_test_result>=46 && fit_test_result<=51)
						return "Very Good";
					else if (fit_test_result>=40 && fit_test_result<=45)
						return "Good";
					else if (fit_test_result>=31 && fit_test_result<=39)
						return "Fair";
					else if (fit_test_result<=30)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 43)
						return "Excellent";
					else if (fit_test_result>=36 && fit_test_result<=42)
						return "Very Good";
					else if (fit_test_result>=32 && fit_test_result<=35)
						return "Good";
					else if (fit_test_result>=26 && fit_test_result<=31)
						return "Fair";
					else if (fit_test_result<=25)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					if (fit_test_result >= 41)
						return "Excellent";
					else if (fit_test_result>=34 && fit_test_result<=40)
						return "Very Good";
					else if (fit_test_result>=28 && fit_test_result<=33)
						return "Good";
					else if (fit_test_result>=18 && fit_test_result<=27)
						return "Fair";
					else if (fit_test_result<=17)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					if (fit_test_result >= 33)
						return "Excellent";
					else if (fit_test_result>=29 && fit_test_result<=32)
						return "Very Good";
					else if (fit_test_result>=25 && fit_test_result<=28)
						return "Good";
					else if (fit_test_result>=18 && fit_test_result<=24)
						return "Fair";
					else if (fit_test_result<=17)
						return "Needs Improvement";
				}
				else
					return "Age out of range";

			}

			else
			{
				// A female aged 17 jumping 31 cm is in the 28-31 range and rated Fair.
				if (age>=15 && age<=19)
				{
					if (fit_test_result >= 40)
						return "Excellent";
					else if (fit_test_result>=36 && fit_test_result<=39)
						return "Very Good";
					else if (fit_test_result>=32 && fit_test_result<=35)
						return "Good";
					else if (fit_test_result>=28 && fit_test_result<=31)
						return "Fair";
					else if (fit_test_result<=27)
						return "Needs Improvement";
				}
				else if (age>=20 && age<=29)
				{
					if (fit_test_result >= 38)
						return "Excellent";
					else if (fit_test_result>=34 && fit_test_result<=37)
						return "Very Good";
					else if (fit_test_result>=29 && fit_test_result<=33)
						return "Good";
					else if (fit_test_result>=25 && fit_test_result<=28)
						return "Fair";
					else if (fit_test_result<=24)
						return "Needs Improvement";

				}
				else if (age>=30 && age<=39)
				{
					if (fit_test_result >= 36)
						return "Excellent";
					else if (fit_test_result>=32 && fit_test_result<=35)
						return "Very Good";
					else if (fit_test_result>=28 && fit_test_result<=31)
						return "Good";
					else if (fit_test_result>=24 && fit_test_result<=27)
						return "Fair";
					else if (fit_test_result<=23)
						return "Needs Improvement";
				}
				else if (age>=40 && age<=49)
				{
					if (fit_test_result >= 31)
						return "Excellent";
					else if (fit_test_result>=27 && fit_test_result<=30)
						return "Very Good";
					else if (fit_test_result>=23 && fit_test_result<=26)
						return "Good";
					else if (fit_test_result>=18 && fit_test_result<=22)
						return "Fair";
					else if (fit_test_result<=17)
						return "Needs Improvement";
				}
				else if (age>=50 && age<=59)
				{
					if (fit_test_result >= 25)
						return "Excellent";
					else if (fit_test_result>=21 && fit_test_result<=24)
						return "Very Good";
					else if (fit_test_result>=16 && fit_test_result<=20)
						return "Good";
					else if (fit_test_result>=10 && fit_test_result<=15)
						return "Fair";
					else if (fit_test_result<=9)
						return "Needs Improvement";
				}
				else if (age>=60 && age <=69)
				{
					// In the oldest female band, 7 cm is Fair and 6 cm is Needs Improvement.
					if (fit_test_result >= 19)
						return "Excellent";
					else if (fit_test_result>=15 && fit_test_result<=18)
						return "Very Good";
					else if (fit_test_result>=11 && fit_test_result<=14)
						return "Good";
					else if (fit_test_result>=7 && fit_test_result<=10)
						return "Fair";
					else if (fit_test_result<=6)
						return "Needs Improvement";
				}
				else
					return "Age out of range";
			}
			// NaN compares false with every bound, so a NaN result ends here.
			return NOT_AVAIL;

		}


	}
}
