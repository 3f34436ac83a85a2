/*
 * Tracks an object's experience in an exhaustible statistic and converts gains into levels.
 * InitializeElement must run before AddExperience. It fetches the leveling and statistics
 * managers, resolves the points statistic and the gain multiplier, resets points to zero and takes
 * the first threshold from the config. AddExperience scales the gain, adds the stored points, and
 * adds one level for each threshold crossed, taking each later threshold from the statistic's
 * maximum. Writes made while adding experience raise OnExperienceUpdate; the reset in
 * InitializeElement does not.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.Core.Statistics.Logic;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Logic;
using UnityEngine;

namespace ElleLia.VF.Leveling.Experience.Logic
{
    public class ExperienceObjectManager : LogicManager<IObjectContainer>, IExperienceObjectManager
    {
        private readonly ExperienceObjectConfigSO      _config;
        private          ILevelingObjectManager        _levelingObjectManager;
        private          IStatisticsObjectManager      _statisticsManager;
        private          IExhaustibleStatistic         _experienceStatistic;
        private          IStatistic                    _gainExperienceMultiplier;
        /// <summary>
        /// Points that complete the current level: Delta at first, then the statistic's MaxValue
        /// after each level-up.
        /// </summary>
        private          uint                          _experienceToNextLevel;

        public ExperienceObjectConfigSO Config => _config;
        
        public event Action OnExperienceUpdate;

        public ExperienceObjectManager(IObjectContainer p_container,
            ExperienceObjectConfigSO p_config) : base(p_container)
        {
            _config = p_config;
        }

        public void InitializeElement()
        {
            _levelingObjectManager =
                Container.GetElement<ILevelingObjectManager>(true);
            _statisticsManager =
                Container.GetElement<IStatisticsObjectManager>(true);
            _experienceStatistic =
                _statisticsManager.GetExhaustibleStatistic(_config.ExhaustibleStatisticID
                    .GetUintID(), true);
            _gainExperienceMultiplier = _statisticsManager.GetStatistic(_config.GainMultiplierStat.ElementID, true);
            // Stored points are reset here, so any earlier value of the statistic is discarded on
            // every initialization.
            _experienceStatistic.SetValue(0f);
            _experienceToNextLevel = Config.Delta;
        }

        public void EnableElement()
        {
        }

        public void DisableElement()
        {
        }

        /// <summary>
        /// Gained points are scaled, then added to the stored value, then rolled into as many
        /// levels as they cover.
        /// </summary>
        public void AddExperience(uint p_experience)
        {
            // At maximum level, or for a zero gain, nothing is written and no event is raised.
            if (_levelingObjectManager.HasMaximumLevel() || p_experience == 0)
                return;
            
            // The stored float is truncated to a whole number; only the gain is scaled.
            // Unity rounds halves to even. For example, stored 10 plus gain 5 at multiplier 1.5
            // gives 10 + 7.5, which rounds to 10 + 8 = 18.
            var experience = (uint)_experienceStatistic.GetValue() +
                (uint)Mathf.RoundToInt(p_experience * _gainExperienceMultiplier.GetValue(true, true));
            // Example: threshold 10 and total 25 adds a level and leaves 15. If the new maximum is
            // still 10, a second level leaves 5.
            while(experience >= _experienceToNextLevel)
            {
                _levelingObjectManager.AddLevel(1);
                experience -= _experienceToNextLevel;
                // Read after AddLevel, so the threshold is the maximum in effect once the level
                // has been added.
                _experienceToNextLevel = GetRequiredExperience();
                UpdateExperienceStatistic(experience);
            }

            // A zero remainder after a level-up was already written in the loop. Without a
            // level-up, a zero total means nothing changed.
            if (experience > 0)
                UpdateExperienceStatistic(experience);
        }

        public uint GetRequiredExperience()
        {
            return (uint)_experienceStatistic.MaxValue;
        }
        
        private void UpdateExperienceStatistic(float p_value)
        {
            _experienceStatistic.SetValue(p_value);
            OnExperienceUpdate?.Invoke();
        }
    }
}
