/*
 * Adds a level manager capped at the inspector's MaximumLevel to the object's container, and
 * declares the interface that others read and raise levels through.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using UnityEngine;

namespace ElleLia.VF.Leveling.Logic
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(ObjectInstaller))]
    public class LevelingObjectInstaller : ObjectContainerInstaller
    {
        [Header("Config")] public uint MaximumLevel;

        public override void Install()
        {
            // MaximumLevel is copied at install, so later edits to the field don't reach the
            // manager.
            new LevelingObjectManager(Container, MaximumLevel);
        }
    }

    /// <summary>
    /// The level of one object container, from 1 up to the maximum level.
    /// </summary>
    public interface ILevelingObjectManager : ILogicManager<IObjectContainer>
    {
        uint         CurrentLevel { get; }
        event Action OnLevelUp;
        void         AddLevel(uint p_levels);
        bool         HasMaximumLevel();
    }
}
