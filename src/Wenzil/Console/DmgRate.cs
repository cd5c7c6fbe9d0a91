/*
 * Console command that sets or cancels a fish damage-rate override, held in AdminOverride.dmgrate
 * for other code to read.
 */
namespace Wenzil.Console
{
    public class DmgRate : AuthCommandDef
    {
        /// <summary>
        /// The trailing 1 is the parameter count; calling with none falls to OnLackOfParams.
        /// </summary>
        public DmgRate() : base("dmgrate", "물고기에 입히는 데미지 비율 설정.", "dmgrate", 1) { }

        /// <summary>
        /// Called with no parameter: if an override is active it is cleared and a cancel message
        /// returned; otherwise the base missing-parameter response is used.
        /// </summary>
        protected override string OnLackOfParams()
        {
            if (AdminOverride.dmgrate != null)
            {
                AdminOverride.dmgrate = null;
                return string.Format("damage rate override canceled.");
            }

            return base.OnLackOfParams();
        }

        protected override string OnExecute(ParamContainer param)
        {
            // Without the LandingControlDataManager singleton, the override is left unchanged.
            if (LandingControlDataManager.singletone == null)
            {
                return "not in game.";
            }

            AdminOverride.dmgrate = param.GetAsInt(0);

            return string.Format("데미지 레이트가 {0}으로 설정되었습니다.", param.GetAsInt(0));
        }
    }
}
