/*
 * A custom property definition with an integer minimum and maximum, both 0 by default; the bounds
 * are stored here but not enforced.
 */
namespace PrireNor.PM.CustomProperties
{
    public class NumberCustomProperty:CustomProperty
    {
        protected int minNumber;
        protected int maxNumber;

        public int MinNumber
        {
            get { return minNumber; }
            set { minNumber = value; }
        }

        public int MaxNumber
        {
            get { return maxNumber; }
            set { maxNumber = value; }
        }
    }
}
