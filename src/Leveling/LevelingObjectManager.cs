/*
 * Keeps one object's level, starting at 1 and raised by AddLevel up to a fixed maximum, announcing
 * each raise through OnLevelUp.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;

namespace ElleLia.VF.Leveling.Logic
{
    public class LevelingObjectManager : LogicManager<IObjectContainer>, ILevelingObjectManager
    {
        private readonly uint _maximumLevel;

        public uint CurrentLevel { get; private set; } = 1;

        public event Action OnLevelUp;

        public LevelingObjectManager(IObjectContainer p_container, uint p_maximumLevel) : base(p_container)
        {
            _maximumLevel = p_maximumLevel;
        }

        /// <summary>
        /// Levels stop at the maximum level, where adding more does nothing.
        /// </summary>
        public void AddLevel(uint p_levels)
        {
            // With a maximum of 0 or 1 this is true from the start, so the level stays 1.
            if (HasMaximumLevel())
                return;

            // Example: level 4 with maximum 5, plus 3, gives 5, not 7.
            CurrentLevel = Math.Min(CurrentLevel + p_levels, _maximumLevel);
            // Also fires for a gain of 0 levels while still below the maximum.
            OnLevelUp?.Invoke();
        }

        public bool HasMaximumLevel() => CurrentLevel >= _maximumLevel;
    }
}
