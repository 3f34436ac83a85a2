/*
 * Installs experience logic on an object. Install builds an ExperienceObjectManager from the
 * object's container and the assigned config, and keeps no reference to it here. Other code, such
 * as the logic node and the exp bar, looks the manager up from the container by the interface
 * below.
 */
using System;
using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Leveling.Experience.Data;
using ElleLia.VF.Leveling.Logic;
using UnityEngine;

namespace ElleLia.VF.Leveling.Experience.Logic
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(ObjectInstaller))]
    [RequireComponent(typeof(LevelingObjectInstaller))]
    public class ExperienceObjectInstaller : ObjectContainerInstaller
    {
        [Header("Config")] public ExperienceObjectConfigSO Config;

        public override void Install()
        {
            // Config must be assigned; InitializeElement reads it without a null check.
            new ExperienceObjectManager(Container, Config);
        }
    }
    
    public interface IExperienceObjectManager : ILogicManager<IObjectContainer>,
        IInitializeElement, ISwitchableElement
    {
        ExperienceObjectConfigSO   Config { get; }
        event Action               OnExperienceUpdate; // the progress bar refreshes on it
        void                       AddExperience(uint p_experience);
        uint                       GetRequiredExperience();
    }
}
