/*
 * Keeps an experience bar panel in step with the player's experience statistic and current level.
 * The constructor resolves the level manager, the experience statistic and the optional slider and
 * text widgets. It records which widgets exist and subscribes to value and level-up events.
 * OnStart draws the first values, later changes arrive through the events, and OnDispose removes
 * the same handlers under the same conditions.
 */
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Leveling.Experience.Presentation
{
    public partial class ExpBarUIController : PanelController
    {
        private readonly ILevelingObjectManager _levelManager;
        
        private readonly IExhaustibleStatistic _xpStat;
        
        private readonly Slider _expSlider;
        private readonly TextMeshProUGUI _expText;
        private readonly TextMeshProUGUI _levelText;
        
        /// <summary>
        /// Each flag records whether its widget was found, so the update methods touch only widgets
        /// this panel has.
        /// </summary>
        private readonly bool _updateSlider;
        private readonly bool _updateText;
        private readonly bool _updateLevel;
        
        public ExpBarUIController(ref PanelControllerBaseData p_baseData) : base(ref p_baseData)
        {
            _canvasGroup = p_baseData.Panel.GetComponent<CanvasGroup>();
            _levelManager = SceneContainer.Project.Player.GetElement<ILevelingObjectManager>(true);
            
            _xpStat = SceneContainer.Project.Player.GetElement<IStatisticsObjectManager>(true).GetExhaustibleStatistic(ExperienceSceneConfigSO.EXP_POINTS_STAT_ID, true);
            _expSlider = PanelReferences.PanelElements[1].GetReference<Slider>("Slider");
            _expText = PanelReferences.PanelElements[1].GetReference<TextMeshProUGUI>("XP Text");
            _levelText = PanelReferences.PanelElements[1].GetReference<TextMeshProUGUI>("Level Text");
            
            _updateSlider = _expSlider != null;
            _updateText = _expText != null;
            _updateLevel = _levelText != null;
            
            _xpStat.OnValueUpdate += UpdateXP;
            
            // The level-up handler is attached only when a level text exists, and OnDispose
            // detaches it under the same test so the subscriptions stay paired.
            if (_updateLevel)
            {
                _levelManager.OnLevelUp += UpdateLvl;
            }
        }

        public override void OnStart()
        {
            // The events fire only on later changes, so the initial values are drawn here.
            UpdateXP();

            if (_updateLevel)
            {
                UpdateLvl();
            }
        }

        public override void OnDispose()
        {
            _xpStat.OnValueUpdate -= UpdateXP;
            
            if (_updateLevel)
            {
                _levelManager.OnLevelUp -= UpdateLvl;
            }
        }

        public override void OnLocaleChanged()
        {
            if (_updateLevel)
            {
                UpdateLvl();
            }
        }
        
        private void UpdateXP()
        {
            var value = _xpStat.GetValue();

            if (_updateSlider)
            {
                // The slider gets the fraction of the maximum, so 37.8 of 100 gives 0.378.
                _expSlider.value = value / _xpStat.MaxValue;
            }

            if (_updateText)
            {
                // The current value is floored for display, so 37.8 shows as 37 against the
                // maximum.
                _expText.text = $"{Mathf.FloorToInt(value)} / {_xpStat.MaxValue}";
            }
        }
        
        private void UpdateLvl()
        {
            _levelText.text = _levelManager.CurrentLevel.ToString();
        }
    }
}
