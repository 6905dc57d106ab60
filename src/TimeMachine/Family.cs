/*
 * Holds a product family's name and three flags; the constructor sets all three flags false, while
 * FamilyName stays null until set.
 */
namespace TimeMachine
{
    public class Family
    {
        public Family()
        {
            IfFP = false;
            IfSignalingTypeCratch = false;
            IfSupplyVoltageCratch = false;
        }

        public bool IfFP { get; set; }
        public bool IfSignalingTypeCratch { get; set; }
        public bool IfSupplyVoltageCratch { get; set; }
        public string FamilyName { get; set; }
    }
}
