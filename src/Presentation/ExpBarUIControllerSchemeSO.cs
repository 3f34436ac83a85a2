/*
 * Asset that creates exp bar controllers. CreatePanelController uses the constructor that takes
 * only base data, so the controller it returns has no text or slider widgets, and its
 * UpdateExperience returns early.
 */
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Leveling.Experience.Presentation
{
    [CreateAssetMenu(
        menuName = "UI/Gameplay/Leveling/Experience/Exp Bar UI Controller Scheme")]
    public class
        ExpBarUIControllerSchemeSO : PanelControllerSchemeSO
    {
        private Slider _staminaSlider;
        private IExhaustibleStatistic _spStat;
        
        public override PanelController
            CreatePanelController(ref PanelControllerBaseData p_baseData)
        {
            return new ExpBarUIController(ref p_baseData);
        }
    }
}
