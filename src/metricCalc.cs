/*
 * Converts distances and weights with fixed factors; miles and meters both go through one
 * per-kilometer mile factor set in the constructor, so the two conversions stay inverse to each
 * other.
 */
namespace renravex
{
    /// <summary>
    /// This class converts between different units of distance and weight
    /// </summary>
    public class metricCalc
    {
        double _MILESIN1KM;
        double _MARATHONMILES;

        public metricCalc()
        {
            _MILESIN1KM = 0.62133333;
            _MARATHONMILES = 26.22;
        }

        public double InchesToCMs(double Inches)
        {
            return 2.54 * Inches;
        }

        public double MetersToMiles(double Meters)
        {
            return (Meters / 1000) * _MILESIN1KM;
        }

        public double MilesToMeters(double Miles)
        {
            // Divides by the per-kilometer factor, so 1 mile gives about 1609.4 meters.
            return 1000 * (Miles / _MILESIN1KM);
        }

        public double YardsToMeters(double Yards)
        {
            // 220 yards are 201.168 meters, so 220 yards return exactly 201.168.
            return 201.168 * (Yards / 220);
        }

        public double getMarathonMiles()
        {
            return _MARATHONMILES;
        }

        public double PoundsToKGs(double pounds)
        {
            if (pounds == 0) return 0;
            return pounds / 2.2;
        }
        public double KGsToPounds(double KGs)
        {
            return KGs * 2.2;
        }
    }
}
