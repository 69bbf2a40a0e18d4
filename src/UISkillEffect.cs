public class UISkillEffect
{
    public bool isAlive;
    public Formula_Effect formulaEffect;

    public UICoolTimeSprite_SkillEffect coolTimeSprite;
    /// <summary>
    /// Target count: how many times the effect runs.
    /// </summary>
    public int   iCnt;           // 목표값, 이펙트실행시 실행 횟수
}
