/*
 * Named choices for the character code: stat kinds, dot shapes, dot placement, and the ability and
 * attribute lists, each numbered from 0 in declared order.
 */
namespace Exalter.Character
{
    enum enStatType
    {
        stAbility,
        stAttribute,
    }
    enum enDotStyle
    {
        /// <summary>
        /// DotStatUC's OnPaint draws dsKugel as circles and dsQuadrat as squares.
        /// </summary>
        dsKugel,
        dsQuadrat
    }
    enum enDotPosition
    {
        dpRight,
        dpBottom
    }
    /// <summary>
    /// enAbility runs from 0 to 24 and enAttribute from 0 to 8.
    /// </summary>
    enum enAbility
    {
        stArchery,
        stMartialArts,
        stMelee,
        stThrown,
        stWar,
        stIntegrity,
        stPerformance,
        stPresence,
        stResistance,
        stSurvival,
        stCrafts,
        stInvestigation,
        stLore,
        stMedicine,
        stOccult,
        stAthletics,
        stAwareness,
        stDodge,
        stLarceny,
        stStealth,
        stBureaucracy,
        stLinguistics,
        stRide,
        stSail,
        stSocialise
    };

    enum enAttribute
    {
        stStrength,
        stDexterity,
        stStamina,
        stCharisma,
        stManipulation,
        stAppearance,
        stPerception,
        stIntelligence,
        stWits
    };

}
