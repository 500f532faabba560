/*
 * Classifies an exposition value against an action value of 2.5 and a limit of 5. Below 2.5 is
 * lower, 2.5 to 5 inclusive is between, and above 5 is higher. NaN matches none of the three.
 */
namespace Welronia.Apps.BTgl.Models
{
    public class Result
    {
        const double LimitValue = 5f;
        const double ActionValue = 2.5f;

        public Result(double exposition)
        {
            Exposition = exposition;
        }

        public double Exposition { get; private set; }

        public bool IsHigher
        {
            get { return Exposition > LimitValue; }
        }

        public bool IsBetween
        {
            get
            {
                return (Exposition <= LimitValue &&
                        Exposition >= ActionValue);
            }
        }
                
        public bool IsLower
        {
            get { return Exposition < ActionValue; }
        }
    }
}
