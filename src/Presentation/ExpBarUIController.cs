/*
 * Drives the experience bar panel, showing current and required points as text and filling a
 * slider with their ratio. Every refresh reads fresh values through the source container. The
 * panel refreshes once when it initializes and again on each OnExperienceUpdate while it is
 * subscribed. The constructor here stores the three widgets after chaining to the constructor that
 * takes only base data.
 */
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Statistics.Logic;
using ElleLia.Core.UI.Logic;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Experience.Logic;
using ElleLia.VF.Leveling.Logic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace ElleLia.VF.Leveling.Experience.Presentation
{
    public partial class
        ExpBarUIController : PanelController
    {
        private readonly TMP_Text _expPointsText;
        private readonly TMP_Text _maxExpPointsText;
        private readonly Slider   _experienceSlider;
        private          CanvasGroup _canvasGroup;

        public ExpBarUIController(ref PanelControllerBaseData p_baseData,
            TMP_Text p_expPointsText, TMP_Text p_maxExpPointsText,
            Slider p_experienceSlider) :
            this(ref p_baseData)
        {
            _expPointsText = p_expPointsText;
            _maxExpPointsText = p_maxExpPointsText;
            _experienceSlider = p_experienceSlider;
        }

        protected override void OnInitializedPanel()
        {
            base.OnInitializedPanel();
            // The first fill; later updates arrive while the panel is subscribed.
            UpdateExperience();
        }

        protected override void SubscribeEvents()
        {
            // Required lookups: subscribing fails if the object has no experience manager.
            SourceContainer.GetElement<IExperienceObjectManager>(true).OnExperienceUpdate += UpdateExperience;
        }

        protected override void UnsubscribeEvents()
        {
            SourceContainer.GetElement<IExperienceObjectManager>(true).OnExperienceUpdate -= UpdateExperience;
        }

        private void UpdateExperience()
        {
            // A panel built from the base data only has none of these widgets.
            if (_expPointsText == null)
                return;

            uint max = SourceContainer.GetElement<IExperienceObjectManager>(true).GetRequiredExperience();
            // At maximum level the text shows 0 but still shows the statistic's maximum. Points
            // are read by the scene config's fixed ID, not by the object config's reference.
            uint current = SourceContainer.GetElement<ILevelingObjectManager>(true).HasMaximumLevel() 
                ? 0 : (uint)SourceContainer.GetElement<IStatisticsObjectManager>(true).GetExhaustibleStatistic(ExperienceSceneConfigSO.EXP_POINTS_STAT_ID, true).GetValue(); 

            _maxExpPointsText.text = max.ToString();
            _expPointsText.text = current.ToString();
            // Example: current 30 of 120 fills a quarter of the bar. A maximum of 0 shows a full
            // bar, and the clamp caps current above max at 1.
            _experienceSlider.value = Mathf.Clamp01(max > 0 ? (float)current / max : 1f);
        }
     }
}
