/*
 * Declares a two-member enum whose explicit values are zero and one.
 */
namespace PrireNor.PM.CustomProperties
{
    public enum OptionsDisplayType
    { 
        ComboOrList = 0,
        RadioOrChecks = 1,
    }
}
