using ElleLia.Core.Architecture.Data;
using ElleLia.Core.Architecture.Logic;
using ElleLia.VF.Leveling.Experience.Data;

namespace ElleLia.VF.Leveling.Experience.Logic
{
    /// <summary>
    /// Scene-level manager that only holds the scene experience config. It is built by the Zenject
    /// binding with the scene container, and other code reads Config through the interface.
    /// </summary>
    public class ExperienceSceneManager : LogicManager<ISceneContainer>,
        IExperienceSceneManager
    {
        public ExperienceSceneConfigSO Config { get; }

        public ExperienceSceneManager(ISceneContainer p_container,
            ExperienceSceneConfigSO p_config) : base(p_container)
        {
            Config = p_config;
        }
    }
    
    public interface IExperienceSceneManager : ILogicManager<ISceneContainer>
    {
        ExperienceSceneConfigSO Config { get; }
    }
}
