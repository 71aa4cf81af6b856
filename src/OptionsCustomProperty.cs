/*
 * A custom property definition for options, adding whether several may be chosen and how they are
 * shown; the option texts are the inherited Options.
 */
namespace PrireNor.PM.CustomProperties
{
    public class OptionsCustomProperty:CustomProperty
    {
        protected bool multipleChoice;
        protected OptionsDisplayType optionsDisplayType;

        public bool MultipleChoice
        {
            get { return multipleChoice; }
            set { multipleChoice = value; }
        }

        public OptionsDisplayType OptionsDisplayType
        {
            get { return optionsDisplayType; }
            set { optionsDisplayType = value; }
        }
    }
}
