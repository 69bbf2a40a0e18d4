/*
 * Price row for an essence step, giving the Essence and Karma amounts under an Index.
 */
using GameKernel;

/// <summary>
/// Table의 Record
/// </summary>
public class Record_HeroEssenceStampPriceInfo : Record
{
    public enum eMaterialType
    {
        ice = 0,

        electric,

        earth,

        fire,

        none,

        /// <summary>
        /// Max equals none (4), which is the count of the four element types, ice through fire.
        /// </summary>
        Max = none,
        /// <summary>
        /// These aliases share values: IceSoul and water are 0 like ice, and Karma is 4 like none.
        /// </summary>
        FireSoul = fire, IceSoul = ice, water = ice, ElectricSoul = electric, EarthSoul = earth, Karma = none,	// the names the essence screens use
    }

    public readonly SecureInt Index = 0;
    public readonly SecureInt Step = 0;
    public readonly SecureInt Essence = 0;
    public readonly SecureInt Karma = 0;
}
