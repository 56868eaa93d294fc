/*
 * Three damage classes, numbered 0 to 2 in declared order.
 */
namespace Exalter.Character
{
    enum SchadensklasseEnum
    {
        skBash,
        skLethal,
        skAggravated,
    }
}
