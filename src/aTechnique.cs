/*
 * Holds one strength-training exercise as strings and appends it as a comma-separated line to
 * today's workout file through the shared ppcDb instance. Callers fill the fields through the
 * nine-argument constructor or the properties, then call save2db with a user name. save2db gets
 * the file path and today's date from ppcDb and writes only user, technique, weight, units, sets,
 * reps, equipment and date.
 */
namespace renravex
{
    using System;
    using System.Windows.Forms;
   

    /// <summary>
    /// Summary description for aTechnique.
    /// </summary>
    public class aTechnique
    {
        //VARS///////
        private string equipment;
        private string technique;
        private string bodyposition;
        private string reps;
        private string sets;
        private string notes;
        private string video;
        private string bodypart;
        private string Discipline;
        private string Weight;
        private string units;
        private string workout_date;
        private ppcDb pdb = new ppcDb();
        /// <summary>
        /// Written as the first column by save2db when the user passed in is null or empty; as a
        /// public instance field it can be changed per object.
        /// </summary>
        public string NO_USER = "NO User";

        /// <summary>
        /// Leaves every field null; save2db still runs, since concatenating a null string adds
        /// nothing and gives an empty column.
        /// </summary>
        public aTechnique(){}

        /// <summary>
        /// Assigns the fields directly, bypassing the property setters. Weight and units stay null
        /// here, so a record saved without setting WeightValue and Units has two empty columns.
        /// </summary>
        public aTechnique(string ueqpt,string utechn,string ubodyposition, string ureps, 
            string usets,string unotes,string uvideo, string ubodypart,string udiscipline){

            this.equipment = ueqpt;
            this.technique = utechn;
            this.bodyposition = ubodyposition;
            this.reps = ureps;
            this.sets = usets;
            this.notes = unotes;
            this.video = uvideo;
            this.bodypart = ubodypart;
            this.Discipline = udiscipline;
            this.workout_date = null;
        }

        /// <summary>
        /// Returns 0 on success, and -1 with errmsg set when the path lookup gives null or any
        /// exception is thrown while opening or writing. The date column is always today's date
        /// from ppcDb, never WorkoutDate.
        /// </summary>
        public int save2db(string user,ref string errmsg){
            string filename;
            System.IO.StreamWriter sw;
            string line;
            string tdate;
            filename = pdb.getDbDir(pdb.STRENGTH_TRAINING_TODAY_FILENAME);
            if(filename == null){
                errmsg = "Could not find todays_workout.dat";
                return -1;
            }
            try
            {
                // AppendText creates the file when it is absent and otherwise writes at its end,
                // so repeated saves build up one line per exercise.
                sw = System.IO.File.AppendText(filename);
                line = null;
                tdate = pdb.getTodayDate();
                if(user == null || user.Length <= 0){
                   
                    // Column order is user, technique, weight, units, sets, reps, equipment, date,
                    // then a trailing comma; a Curl of 20 kg, 3 sets of 10 with Dumbbell and no
                    // user gives NO User,Curl,20,kg,3,10,Dumbbell, then the date and a comma.
                    line = NO_USER+","+this.technique+","+this.Weight+","+this.units+","+
                            this.sets+","+this.reps+","+this.equipment+","+
                            tdate+",";
                }else{
                    line = user+","+this.technique+","+this.Weight+","+this.units+","+
                            this.sets+","+this.reps+","+this.equipment+","+
                            tdate+",";
                }
                sw.WriteLine(line);
                sw.Flush();
                sw.Close();

            }catch{
                errmsg = filename+" failed save.";
                return -1;
            }
            return 0;

            
        }// end save2db

        
        /// <summary>
        /// Remove all chars that are not viewable. <space>->~
        /// </summary>
        /// <param name="val">original string to will be checked.</param>
        private void rm_garbage(string val){
            // A null val throws NullReferenceException here, so assigning null through any
            // property setter stores null and then throws.
            int len = val.Length;
            if(len <= 0){
                return;
            }
            //SET EVERY SINGLE INVALID CHAR TO " "
            for(int i=0;i<len;i++){
                if(val[i] < ' ' || val[i] > '~'){
                    val.Replace(val[i],' ');
                }
            }
            
        }

        
   /////////////////Properties///////////////////////////////
        public string Reps
        {
            get{
                return reps;
            }
            set{
                this.reps = value;
                this.rm_garbage(this.reps);
            }
        }
        /// <summary>
        /// Together with WeightValue, the only way to fill the weight and units columns, since
        /// neither constructor assigns them.
        /// </summary>
        public string Units
        {
            get{
                return units;
            }
            set
            {
                this.units = value;
                this.rm_garbage(this.units);
            }
        }
        public string Sets
        {
            get{
                return sets;
            }
            set{
                this.sets = value;
                this.rm_garbage(this.sets);
            }
        }
        public string Notes
        {
            get{
                return notes;
            }
            set
            {
                this.notes = value;
                this.rm_garbage(this.notes);
            }
        }
        public string BodyPartName
        {
            get{
                return bodypart;
            }
            set{
                this.bodypart = value;
                this.rm_garbage(this.bodypart);
            }
        }
        public string techniqueName{
            get{
                return technique;
            }
            set{
                this.technique = value;
                this.rm_garbage(this.technique);
            }
        }
        public string equipmentName{
            get{
                return equipment;
            }
            set{
                this.equipment = value;
                this.rm_garbage(this.equipment);
            }
        }
        public string DisciplineName
        {
            get{
                return Discipline;
            }
            set{
                this.Discipline = value;
                this.rm_garbage(this.Discipline);
            }
        }
        public string WeightValue
        {
            get{
                return Weight;
            }
            set{
                this.Weight = value;
                this.rm_garbage(this.Weight);
            }
        }
        public string BodyPosition{
            get{
                return bodyposition;
            }
            set{
                this.bodyposition = value;
                this.rm_garbage(this.bodyposition);
            }
        }
        public string VideoFile{
            get{
                return video;
            }
            set{
                this.video = value;
                this.rm_garbage(this.video);
            }
        }
        /// <summary>
        /// Set to null by the nine-argument constructor and not read by save2db, which stamps the
        /// record with today's date instead.
        /// </summary>
        public string WorkoutDate{
            get{
                return workout_date;
            }
            set{
                this.workout_date = value;
                this.rm_garbage(this.workout_date);
            }
        }
        
    }

    
}
